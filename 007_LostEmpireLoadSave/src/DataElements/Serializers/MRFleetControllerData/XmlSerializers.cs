/*
 * Converts MRFleetControllerData save-game objects to and from XML. The writer walks the object
 * and emits one child element per member, including the fleet behavior, the float
 * role-distribution array, the class-distribution dictionary and a nested Vector3. The reader
 * rebuilds the same object graph from those elements and accepts them in any order. Fleet behavior
 * is polymorphic: the writer chooses the bombard or patrol routine by runtime type and tags the
 * element with xsi:type, and the reader dispatches on that tag. The reader compares names by
 * reference against strings that InitIDs stores in the reader's name table, so InitIDs must run
 * before any Read method. MRFleetControllerDataSerializer and XmlSerializerContract connect these
 * classes to XmlSerializer, and a second namespace holds a writer for MRFleetManagementData.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MRFleetControllerData {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Emits the XML for one MRFleetControllerData graph. Each WriteN method handles one type and
    /// takes four inputs: the element name n, its namespace ns, whether a null should produce an
    /// xsi:nil element, and whether an xsi:type attribute must be written.
    /// </summary>
    public class XmlSerializationWriterMRFleetControllerData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point called by MRFleetControllerDataSerializer.Serialize. A null argument does
        /// not throw; it produces a root MRFleetControllerData element marked nil, which Read7
        /// turns back into null.
        /// </summary>
        public void Write7_MRFleetControllerData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("MRFleetControllerData", "");
                return;
            }
            // TopLevelElement flags the element about to be written as the document root.
            this.TopLevelElement();
            // needType is false here, so an instance of a class derived from MRFleetControllerData
            // is rejected by Write6 instead of being written with an xsi:type.
            this.Write6_MRFleetControllerData("MRFleetControllerData", "", ((LostEmpire.LoadSave.DataElements.MRFleetControllerData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes the members in a fixed order: FleetID, FleetBehavior, Role, ShipRoleDistribution,
        /// ClassDistributions. The reader tolerates any order, but this is the order it will see
        /// from this writer.
        /// </summary>
        private void Write6_MRFleetControllerData(string n, string ns, LostEmpire.LoadSave.DataElements.MRFleetControllerData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false the object must be exactly MRFleetControllerData, because this
            // routine writes only that class's members and would silently drop those of a derived
            // type.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRFleetControllerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Passing o to WriteStartElement registers it as in progress, so a circular reference
            // back to it is detected. WriteEndElement(o) at the end removes that registration, so
            // the two calls must stay paired.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("MRFleetControllerData", "");
            }
            // XmlConvert formats numbers with the invariant culture, so a FleetID of 42 is written
            // as <FleetID>42</FleetID> whatever the machine's locale.
            this.WriteElementStringRaw("FleetID", "", System.Xml.XmlConvert.ToString(((int)(o.FleetID))));
            // isNullable is false, so a null FleetBehavior writes no element at all; on reading,
            // FleetBehavior then keeps whatever the MRFleetControllerData constructor set.
            this.Write5_MRFleetBehaviorData("FleetBehavior", "", ((LostEmpire.LoadSave.DataElements.MRFleetBehaviorData)(o.FleetBehavior)), false, false);
            this.WriteElementStringRaw("Role", "", System.Xml.XmlConvert.ToString(((int)(o.Role))));
            // A null array is omitted entirely. Otherwise each entry becomes a float child; for
            // example {0.25, 0.75} gives <float>0.25</float><float>0.75</float> inside
            // ShipRoleDistribution.
            float[] a = ((float[])(o.ShipRoleDistribution));
            if ((a != null)) {
                this.WriteStartElement("ShipRoleDistribution", "", null, false);
                for (int ia = 0; (ia < a.Length); ia++) {
                    this.WriteElementStringRaw("float", "", System.Xml.XmlConvert.ToString(((float)(a[ia]))));
                }
                this.WriteEndElement();
            }
            // ClassDistributions writes itself through its own IXmlSerializable implementation
            // inside a ClassDistributions wrapper element. Because isNullable is false, a null
            // dictionary writes nothing.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.ClassDistributions)), "ClassDistributions", "", false, true);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Dispatches a fleet behavior to the writer for its runtime type and passes needType true,
        /// so the chosen routine adds an xsi:type naming MRBombardFleetBehaviorData or
        /// MRPatrolFleetBehaviorData. Read5 depends on that attribute to know which class to build.
        /// Any other derived type throws.
        /// </summary>
        private void Write5_MRFleetBehaviorData(string n, string ns, LostEmpire.LoadSave.DataElements.MRFleetBehaviorData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(LostEmpire.LoadSave.DataElements.MRFleetBehaviorData))) {
                }
                else {
                    // The comparison is on the exact type, so a class derived from
                    // MRBombardFleetBehaviorData does not match here and falls through to the
                    // exception.
                    if ((t == typeof(LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData))) {
                        this.Write4_MRBombardFleetBehaviorData(n, ns, ((LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData)(o)), isNullable, true);
                    }
                    else {
                        if ((t == typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))) {
                            this.Write2_MRPatrolFleetBehaviorData(n, ns, ((LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData)(o)), isNullable, true);
                        }
                        else {
                            throw this.CreateUnknownTypeException(o);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes CurrentState as its integer value under the element name n, which is
        /// FleetBehavior when this routine is reached through Write5.
        /// </summary>
        private void Write2_MRPatrolFleetBehaviorData(string n, string ns, LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            // needType is true when this routine is called from Write5, so the element carries
            // xsi:type MRPatrolFleetBehaviorData.
            if ((needType == true)) {
                this.WriteXsiType("MRPatrolFleetBehaviorData", "");
            }
            this.WriteElementStringRaw("CurrentState", "", System.Xml.XmlConvert.ToString(((int)(o.CurrentState))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Follows the same pattern as the patrol writer, with StartPosition nested as a Vector3
        /// element. Members are written in the order CurrentState, StartPosition, TurnsToBombard,
        /// TargetSystemID.
        /// </summary>
        private void Write4_MRBombardFleetBehaviorData(string n, string ns, LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("MRBombardFleetBehaviorData", "");
            }
            this.WriteElementStringRaw("CurrentState", "", System.Xml.XmlConvert.ToString(((int)(o.CurrentState))));
            // Vector3 is a value type, so StartPosition cannot be null and is always written.
            // needType is false, so no xsi:type is added, and Read3_Vector3 accepts an element
            // without one.
            this.Write3_Vector3("StartPosition", "", o.StartPosition, false);
            this.WriteElementStringRaw("TurnsToBombard", "", System.Xml.XmlConvert.ToString(((int)(o.TurnsToBombard))));
            this.WriteElementStringRaw("TargetSystemID", "", System.Xml.XmlConvert.ToString(((int)(o.TargetSystemID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes X, Y and Z as invariant-culture floats; for example (1.5, 0, -2) becomes
        /// &lt;X&gt;1.5&lt;/X&gt;&lt;Y&gt;0&lt;/Y&gt;&lt;Z&gt;-2&lt;/Z&gt;. There is no isNullable
        /// parameter because a struct value is never null.
        /// </summary>
        private void Write3_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Vector3", "");
            }
            this.WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((float)(o.X))));
            this.WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            this.WriteElementStringRaw("Z", "", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No callbacks are registered; every type in this graph is written by the explicit methods
        /// above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Parses XML shaped like the writer's output back into MRFleetControllerData. The id fields
    /// hold name-table strings filled by InitIDs, which lets element and type names be compared by
    /// reference.
    /// </summary>
    public class XmlSerializationReaderMRFleetControllerData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id13_StartPosition;
        
        private string id14_TurnsToBombard;
        
        private string id7_float;
        
        private string id15_TargetSystemID;
        
        private string id12_CurrentState;
        
        private string id17_X;
        
        private string id4_FleetBehavior;
        
        private string id19_Z;
        
        private string id18_Y;
        
        private string id3_FleetID;
        
        private string id16_Vector3;
        
        /// <summary>
        /// Holds the name-table entry for the namespace that every accepted element and xsi:type
        /// must carry, matching the namespace argument the writer passes.
        /// </summary>
        private string id2_Item;
        
        private string id1_MRFleetControllerData;
        
        private string id9_MRFleetBehaviorData;
        
        private string id10_MRBombardFleetBehaviorData;
        
        private string id6_ShipRoleDistribution;
        
        private string id5_Role;
        
        private string id11_MRPatrolFleetBehaviorData;
        
        private string id8_ClassDistributions;
        
        /// <summary>
        /// Entry point called by MRFleetControllerDataSerializer.Deserialize. A root element with
        /// another name or namespace throws CreateUnknownNodeException. If the reader is not
        /// positioned on an element at all, the node goes to UnknownNode and null is returned.
        /// </summary>
        public object Read7_MRFleetControllerData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference comparison works because XmlReader returns names atomized in the same
                // NameTable that InitIDs filled. A string with equal text built elsewhere would
                // not compare equal here.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_MRFleetControllerData))) {
                    if (((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // isNullable is true, so a root marked xsi:nil comes back as null,
                        // matching what Write7 emits for a null object.
                        o = this.Read6_MRFleetControllerData(true, true);
                    }
                    else {
                        throw this.CreateUnknownNodeException();
                    }
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":MRFleetControllerData");
            }
            return o;
        }
        
        /// <summary>
        /// Creates the object, reports unexpected attributes, then loops over the child elements in
        /// any order. Each member is set from the first element whose name matches it.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRFleetControllerData Read6_MRFleetControllerData(bool isNullable, bool checkType) {
            // GetXsiType reads the xsi:type attribute if there is one. An xsi:type naming anything
            // other than MRFleetControllerData is rejected, and a missing attribute is accepted.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id1_MRFleetControllerData)) || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRFleetControllerData o = new LostEmpire.LoadSave.DataElements.MRFleetControllerData();
            // Flags 0, 1, 2 and 4 guard FleetID, FleetBehavior, Role and ClassDistributions. Once
            // a flag is set, a second element with that name fails the match and goes to
            // UnknownNode.
            bool[] paramsRead = new bool[5];
            // MRFleetControllerData has no members mapped to attributes, so every attribute except
            // an xmlns declaration is handed to UnknownNode.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // MoveToElement returns from the attributes to the element node, so that
            // IsEmptyElement and ReadStartElement inspect the element itself.
            this.Reader.MoveToElement();
            // A self-closing MRFleetControllerData element yields an object with constructor
            // defaults for every member.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            // readerCount0 and whileIterations0 let CheckReaderCount detect a pass of the loop
            // that fails to move the reader forward.
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_FleetID)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ReadElementString returns the element's text and moves past its end tag.
                        // XmlConvert.ToInt32 throws on text that is not an integer, such as "4.0",
                        // or on a value outside the Int32 range.
                        o.FleetID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_FleetBehavior)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // checkType is true so Read5 can see the xsi:type that the behavior
                            // writers add. isNullable is false, so an element without a recognised
                            // subtype xsi:type makes Read5 throw.
                            o.FleetBehavior = this.Read5_MRFleetBehaviorData(false, true);
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id5_Role)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.Role = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                // ShipRoleDistribution is read as a list of float children. An
                                // element marked xsi:nil leaves the property as the constructor
                                // set it.
                                if ((((object)(this.Reader.LocalName) == (object)(this.id6_ShipRoleDistribution)) 
                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    if ((this.ReadNull() == false)) {
                                        float[] a_1_0 = null;
                                        int ca_1_0 = 0;
                                        // A self-closing ShipRoleDistribution reads no items, so
                                        // ShrinkArray below receives a null buffer and a count of
                                        // zero.
                                        if (this.Reader.IsEmptyElement) {
                                            this.Reader.Skip();
                                        }
                                        else {
                                            this.Reader.ReadStartElement();
                                            this.Reader.MoveToContent();
                                            int whileIterations1 = 0;
                                            int readerCount1 = base.ReaderCount;
                                            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                    if ((((object)(this.Reader.LocalName) == (object)(this.id7_float)) 
                                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                        // EnsureArrayIndex grows a_1_0 whenever ca_1_0
                                                        // reaches its length, so the buffer can be longer
                                                        // than the number of items read.
                                                        a_1_0 = ((float[])(this.EnsureArrayIndex(a_1_0, ca_1_0, typeof(float))));
                                                        // XmlConvert.ToSingle parses the invariant forms the
                                                        // writer produced, such as 0.25, INF or NaN.
                                                        a_1_0[ca_1_0++] = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                                                    }
                                                    else {
                                                        // A child element that is not float is skipped
                                                        // without ending the list, and reading continues
                                                        // with the next sibling.
                                                        this.UnknownNode(null, ":float");
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":float");
                                                }
                                                this.Reader.MoveToContent();
                                                base.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                            }
                                            this.ReadEndElement();
                                        }
                                        // ShrinkArray trims the buffer to the ca_1_0 items
                                        // actually read; three float children leave ca_1_0 at 3
                                        // and yield an array of length 3.
                                        o.ShipRoleDistribution = ((float[])(this.ShrinkArray(a_1_0, ca_1_0, typeof(float), false)));
                                    }
                                }
                                else {
                                    if ((!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id8_ClassDistributions)) 
                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        // A new SerializableDictionary<int, float> is filled by
                                        // its own ReadXml through ReadSerializable, so that class
                                        // alone defines the XML layout inside ClassDistributions.
                                        o.ClassDistributions = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, float>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, float>())));
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        // The name list is passed so unknown-element events can
                                        // report which elements were expected there; the
                                        // unexpected element itself is skipped.
                                        this.UnknownNode(((object)(o)), ":FleetID, :FleetBehavior, :Role, :ShipRoleDistribution, :ClassDistributions");
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":FleetID, :FleetBehavior, :Role, :ShipRoleDistribution, :ClassDistributions");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // ReadEndElement consumes the closing tag so the caller continues at the next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Resolves the behavior type from xsi:type. MRBombardFleetBehaviorData and
        /// MRPatrolFleetBehaviorData go to their own readers with checkType false, since the name
        /// is already checked. Any other name throws. With no xsi:type, or one naming
        /// MRFleetBehaviorData itself, the method throws CreateAbstractTypeException, so an
        /// untagged behavior element cannot be loaded.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRFleetBehaviorData Read5_MRFleetBehaviorData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id9_MRFleetBehaviorData)) || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    if (((object)(xsiType.Name) == (object)(this.id10_MRBombardFleetBehaviorData)) 
                                && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                        return this.Read4_MRBombardFleetBehaviorData(isNullable, false);
                    }
                    if (((object)(xsiType.Name) == (object)(this.id11_MRPatrolFleetBehaviorData)) 
                                && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                        return this.Read2_MRPatrolFleetBehaviorData(isNullable, false);
                    }
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            throw this.CreateAbstractTypeException("MRFleetBehaviorData", "");
        }
        
        /// <summary>
        /// Reads CurrentState as an int. If the CurrentState element is missing, the value set by
        /// the MRPatrolFleetBehaviorData constructor is kept.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData Read2_MRPatrolFleetBehaviorData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id11_MRPatrolFleetBehaviorData)) || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData o = new LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData();
            // Only the first CurrentState child is used; later ones fail the flag check and are
            // skipped.
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id12_CurrentState)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.CurrentState = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":CurrentState");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":CurrentState");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the four bombard members in any order, each from its first matching element.
        /// StartPosition is read through Read3_Vector3.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData Read4_MRBombardFleetBehaviorData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id10_MRBombardFleetBehaviorData)) || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData o = new LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id12_CurrentState)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.CurrentState = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id13_StartPosition)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // checkType is true so Read3_Vector3 can verify any xsi:type on
                            // StartPosition. The writer emits none, and a missing xsi:type is
                            // accepted.
                            o.StartPosition = this.Read3_Vector3(true);
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id14_TurnsToBombard)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.TurnsToBombard = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id15_TargetSystemID)) 
                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    o.TargetSystemID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    this.UnknownNode(((object)(o)), ":CurrentState, :StartPosition, :TurnsToBombard, :TargetSystemID");
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":CurrentState, :StartPosition, :TurnsToBombard, :TargetSystemID");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Vector3 is a struct, so the method fills a local value from the X, Y and Z children and
        /// returns a copy. A missing child leaves that component at 0, and an empty StartPosition
        /// element gives (0, 0, 0).
        /// </summary>
        private Microsoft.DirectX.Vector3 Read3_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id16_Vector3)) || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // The value is created through reflection. The catch blocks below turn a missing
                // or blocked constructor into serializer exceptions that name Vector3.
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[0], null)));
            }
            catch (System.MissingMethodException) {
                throw this.CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException) {
                throw this.CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id17_X)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Assigning o.X changes only this local value, which is the one returned
                        // to the caller.
                        o.X = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id18_Y)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.Y = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id19_Z)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.Z = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// The base reader calls InitIDs before reading. It interns every element and type name in
        /// Reader.NameTable so the reference comparisons in the Read methods match the names the
        /// reader returns.
        /// </summary>
        protected override void InitIDs() {
            this.id13_StartPosition = Reader.NameTable.Add("StartPosition");
            this.id14_TurnsToBombard = Reader.NameTable.Add("TurnsToBombard");
            this.id7_float = Reader.NameTable.Add("float");
            this.id15_TargetSystemID = Reader.NameTable.Add("TargetSystemID");
            this.id12_CurrentState = Reader.NameTable.Add("CurrentState");
            this.id17_X = Reader.NameTable.Add("X");
            this.id4_FleetBehavior = Reader.NameTable.Add("FleetBehavior");
            this.id19_Z = Reader.NameTable.Add("Z");
            this.id18_Y = Reader.NameTable.Add("Y");
            this.id3_FleetID = Reader.NameTable.Add("FleetID");
            this.id16_Vector3 = Reader.NameTable.Add("Vector3");
            this.id2_Item = Reader.NameTable.Add("");
            this.id1_MRFleetControllerData = Reader.NameTable.Add("MRFleetControllerData");
            this.id9_MRFleetBehaviorData = Reader.NameTable.Add("MRFleetBehaviorData");
            this.id10_MRBombardFleetBehaviorData = Reader.NameTable.Add("MRBombardFleetBehaviorData");
            this.id6_ShipRoleDistribution = Reader.NameTable.Add("ShipRoleDistribution");
            this.id5_Role = Reader.NameTable.Add("Role");
            this.id11_MRPatrolFleetBehaviorData = Reader.NameTable.Add("MRPatrolFleetBehaviorData");
            this.id8_ClassDistributions = Reader.NameTable.Add("ClassDistributions");
        }
    }
    
    /// <summary>
    /// Binds the typed reader and writer to XmlSerializer; each Serialize or Deserialize call gets
    /// a fresh instance from these overrides.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMRFleetControllerData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMRFleetControllerData();
        }
    }
    
    public sealed class MRFleetControllerDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement moves to content and checks for an MRFleetControllerData element in no
        /// namespace. A stream with a different root therefore reports false here instead of
        /// throwing later.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"MRFleetControllerData", @"");
        }
        
        /// <summary>
        /// The base XmlSerializer passes in the writer that CreateWriter made, which is why the
        /// cast to XmlSerializationWriterMRFleetControllerData holds.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMRFleetControllerData)(writer)).Write7_MRFleetControllerData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMRFleetControllerData)(reader)).Read7_MRFleetControllerData();
        }
    }
    
    /// <summary>
    /// XmlSerializer uses this lookup to find the routines in this file. Keys are the full type
    /// name followed by "::", and they map to the Read7 and Write7 entry-point names and to a
    /// MRFleetControllerDataSerializer instance.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Every access returns a new reader, so parse state is never shared between uses.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMRFleetControllerData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMRFleetControllerData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is built on first access and then cached in readMethods, so later
                // calls return the same Hashtable.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRFleetControllerData::"] = "Read7_MRFleetControllerData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRFleetControllerData::"] = "Write7_MRFleetControllerData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The cached table holds a single serializer instance that is returned for
                    // every later lookup by this key.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MRFleetControllerData::", new MRFleetControllerDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only MRFleetControllerData itself is supported; derived types and the nested behavior
        /// types return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRFleetControllerData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call for MRFleetControllerData and null for any other
        /// type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRFleetControllerData))) {
                return new MRFleetControllerDataSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.MRFleetManagementData {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Writes MRFleetManagementData with the same conventions: invariant-culture integers and a
    /// nested IXmlSerializable collection.
    /// </summary>
    public class XmlSerializationWriterMRFleetManagementData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null argument writes a root MRFleetManagementData element marked nil. Otherwise Write2
        /// requires the exact type, because needType is false.
        /// </summary>
        public void Write3_MRFleetManagementData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("MRFleetManagementData", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_MRFleetManagementData("MRFleetManagementData", "", ((LostEmpire.LoadSave.DataElements.MRFleetManagementData)(o)), true, false);
        }
        
        private void Write2_MRFleetManagementData(string n, string ns, LostEmpire.LoadSave.DataElements.MRFleetManagementData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("MRFleetManagementData", "");
            }
            // Members are written in the order OwnerID, FleetControllers, NextToBuildID,
            // NextToGetShip. Each integer goes through XmlConvert, so an OwnerID of 3 becomes
            // <OwnerID>3</OwnerID>.
            this.WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            // FleetControllers writes itself through IXmlSerializable inside a FleetControllers
            // wrapper element. A null collection writes nothing, because isNullable is false.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.FleetControllers)), "FleetControllers", "", false, true);
            this.WriteElementStringRaw("NextToBuildID", "", System.Xml.XmlConvert.ToString(((int)(o.NextToBuildID))));
            this.WriteElementStringRaw("NextToGetShip", "", System.Xml.XmlConvert.ToString(((int)(o.NextToGetShip))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No callbacks are registered; the one type is written by Write2.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
