/*
 * Converts a Donation to XML and back. The root is a gr element in the empty namespace, with child
 * a for the resource kind and child b for the amount. The writer turns the enum into its member
 * name and the amount into an invariant decimal string, and the reader reverses both. The reader
 * accepts the children in either order but takes each one at most once. DonationSerializer links
 * this reader and writer to the XmlSerializer base class, and XmlSerializerContract lists
 * Read4_gr, Write4_gr and DonationSerializer under the key
 * "LostEmpire.GameLogic.Missions.Donation::gr:True:".
 */
namespace LostEmpire.GameLogic.Missions.Serializers.Donation {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterDonation : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null object still produces a document: a single gr element marked xsi:nil.
        /// Read3_Donation turns that element back into null.
        /// </summary>
        public void Write4_gr(object o) {
            WriteStartDocument();
            if ((object)(o) == null) {
                WriteNullTagLiteral(@"gr", @"");
                return;
            }
            // TopLevelElement marks the next element as the document root, so the base writer
            // emits its namespace declarations on gr.
            TopLevelElement();
            Write3_Donation(@"gr", @"", ((global::LostEmpire.GameLogic.Missions.Donation)o), true, false);
        }
        
        /// <summary>
        /// When needType is false, the runtime type must be exactly Donation, so an instance of a
        /// subclass throws. When needType is true, the element also gets xsi:type="Donation".
        /// </summary>
        private void Write3_Donation(string n, string ns, global::LostEmpire.GameLogic.Missions.Donation o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.GameLogic.Missions.Donation)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Donation", @"");
            // Children are written in a fixed order, a then b. Type goes through
            // Write1_ResourceDonationTypes, so a value outside the three named members aborts the
            // write. Amount is cast to uint and written with XmlConvert, so 1500 becomes "1500" in
            // any culture.
            WriteElementString(@"a", @"", Write1_ResourceDonationTypes(((global::LostEmpire.GameLogic.Missions.ResourceDonationTypes)o.@Type)));
            WriteElementStringRaw(@"b", @"", System.Xml.XmlConvert.ToString((System.UInt32)((global::System.UInt32)o.@Amount)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Each named member maps to its exact spelling. Any other value, such as
        /// (ResourceDonationTypes)7, throws with "7" formatted in invariant culture.
        /// Read1_ResourceDonationTypes uses the same spellings, so the two switches must change
        /// together.
        /// </summary>
        private string Write1_ResourceDonationTypes(global::LostEmpire.GameLogic.Missions.ResourceDonationTypes v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Food: s = @"Food"; break;
                case global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Mineral: s = @"Mineral"; break;
                case global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Credits: s = @"Credits"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.ResourceDonationTypes");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderDonation : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These are atomized in the reader's NameTable by InitIDs. The name checks below compare
        /// them by reference, which works only because the reader hands back names atomized in that
        /// same table. id2_Item holds the empty namespace.
        /// </summary>
        string id3_Donation;
        string id1_gr;
        string id4_a;
        string id5_b;
        string id2_Item;
        
        /// <summary>
        /// Reads one root element. A gr element in the empty namespace becomes a Donation, or null
        /// when it is nil, and any other element throws. If the content is not an element at all,
        /// UnknownNode handles it and null is returned.
        /// </summary>
        public object Read4_gr() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_gr && (object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read3_Donation(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":gr");
            }
            return (object)o;
        }
        
        private global::LostEmpire.GameLogic.Missions.Donation Read3_Donation(bool isNullable, bool checkType) {
            // xsi:type is accepted when it is absent, or when it is exactly Donation with no
            // namespace; any other type throws. The nil flag is read first but only acted on after
            // the type check.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) 
            {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id3_Donation && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            global::LostEmpire.GameLogic.Missions.Donation o;
            o = new global::LostEmpire.GameLogic.Missions.Donation();
            // paramsRead tracks a and b separately. A repeated a or b goes to UnknownNode instead
            // of overwriting the value already read.
            bool[] paramsRead = new bool[2];
            // Attributes other than xmlns declarations are reported to UnknownNode. MoveToElement
            // then returns to gr so that IsEmptyElement tests the element itself.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // <gr/> yields a Donation whose Type and Amount keep whatever values the constructor
            // gave them. Any child that never appears also keeps its constructor value.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The children may come in any order. For <gr><b>42</b><a>Mineral</a></gr>,
                    // the loop sets Amount to 42 first and then Type to Mineral.
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id4_a && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@Type = Read1_ResourceDonationTypes(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id5_b && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToUInt32 rejects text outside the unsigned 32-bit range, so
                        // "-1" or "4294967296" throws instead of wrapping.
                        o.@Amount = System.Xml.XmlConvert.ToUInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode((object)o, @":a, :b");
                    }
                }
                else {
                    UnknownNode((object)o, @":a, :b");
                }
                Reader.MoveToContent();
                // CheckReaderCount compares the reader's progress against the count taken before
                // the loop. This lets the base reader detect a loop that has stopped advancing.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive. "Credits" maps to Credits, but "credits" or an
        /// empty element throws.
        /// </summary>
        private global::LostEmpire.GameLogic.Missions.ResourceDonationTypes Read1_ResourceDonationTypes(string s) {
            switch (s) {
                case @"Food": return global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Food;
                case @"Mineral": return global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Mineral;
                case @"Credits": return global::LostEmpire.GameLogic.Missions.ResourceDonationTypes.@Credits;
                default: throw CreateUnknownConstantException(s, typeof(global::LostEmpire.GameLogic.Missions.ResourceDonationTypes));
            }
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// This must run before any Read method. Every name check compares against these
        /// references, and while the fields are null no element can match.
        /// </summary>
        protected override void InitIDs() {
            id3_Donation = Reader.NameTable.Add(@"Donation");
            id1_gr = Reader.NameTable.Add(@"gr");
            id4_a = Reader.NameTable.Add(@"a");
            id5_b = Reader.NameTable.Add(@"b");
            id2_Item = Reader.NameTable.Add(@"");
        }
    }
    
    /// <summary>
    /// Supplies the Donation reader and writer to the base XmlSerializer, creating a new instance
    /// on each call.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDonation();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDonation();
        }
    }
    
    public sealed class DonationSerializer : XmlSerializer1 {
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Accepts only a gr start element in the empty namespace. Its children are not
            // examined.
            return xmlReader.IsStartElement(@"gr", @"");
        }
        
        /// <summary>
        /// The cast assumes the writer came from CreateWriter; a writer of any other class throws
        /// an InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDonation)writer).Write4_gr(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDonation)reader).Read4_gr();
        }
    }

    /// <summary>
    /// Each table is built on first access with one entry under the same key and is then kept for
    /// later calls. The Reader and Writer properties, by contrast, create a new object on every
    /// access.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderDonation(); } }
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterDonation(); } }
        System.Collections.Hashtable readMethods = null;
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.GameLogic.Missions.Donation::gr:True:"] = @"Read4_gr";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        System.Collections.Hashtable writeMethods = null;
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.GameLogic.Missions.Donation::gr:True:"] = @"Write4_gr";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        System.Collections.Hashtable typedSerializers = null;
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // This table keeps a single DonationSerializer for the life of the contract,
                    // whereas GetSerializer creates a new one on each call.
                    _tmp.Add(@"LostEmpire.GameLogic.Missions.Donation::gr:True:", new DonationSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// The match is exact, so a subclass of Donation reports false. This agrees with the
        /// writer, which rejects subclasses.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.GameLogic.Missions.Donation)) return true;
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(global::LostEmpire.GameLogic.Missions.Donation)) return new DonationSerializer();
            return null;
        }
    }
}
