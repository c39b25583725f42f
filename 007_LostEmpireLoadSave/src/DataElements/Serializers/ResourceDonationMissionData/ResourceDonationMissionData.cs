/*
 * Turns XML elements named ResourceDonationMissionData in the empty namespace into
 * LostEmpire.LoadSave.DataElements.ResourceDonationMissionData objects, and pairs that reader with
 * a matching writer type. XmlSerializerContract and ResourceDonationMissionDataSerializer both
 * hand out a new XmlSerializationReaderResourceDonationMissionData, whose Read13 entry point
 * checks the root element and then calls Read12 to fill the object's fields. Read12 reads child
 * elements in any order, takes each known field at most once, and passes quest status text to
 * Read1_QuestStatus. InitIDs has to fill the name fields before any read, because every name test
 * compares these stored strings by reference.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ResourceDonationMissionData {
  using System.Xml.Serialization;
  using System;
  using System.Collections;
  using System.Xml.Schema;
  
  
  /// <summary>
  /// Element names are compared against strings stored in the reader's own NameTable. Because the
  /// reader returns names from that same table, a plain reference check (object == object) works in
  /// place of a string comparison.
  /// </summary>
  public class XmlSerializationReaderResourceDonationMissionData : System.Xml.Serialization.XmlSerializationReader {
    
    private string id11_storyRaceName;
    
    private string id3_id;
    
    private string id10_donations;
    
    private string id6_fleetTargetsIndices;
    
    private string id8_status;
    
    private string id4_activationTurn;
    
    private string id5_objectives;
    
    private string id9_hasDonated;
    
    /// <summary>
    /// This field holds the empty namespace. Each element and type check in this class requires the
    /// namespace to equal it, so a prefixed or namespaced element is not treated as a field.
    /// </summary>
    private string id2_Item;
    
    private string id1_ResourceDonationMissionData;
    
    private string id7_systemTargetsIndices;
    
    /// <summary>
    /// This is the entry point. It returns the filled object, or null when the element has xsi:nil
    /// or when the reader is not positioned on an element.
    /// </summary>
    public object Read13_ResourceDonationMissionData() {
      object o = null;
      Reader.MoveToContent();
      if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
        // A root element with any other name or namespace throws, so a file holding, for example,
        // a ShipData root fails here and is not read as an empty mission.
        if (((object)(Reader.LocalName) == (object)(this.id1_ResourceDonationMissionData) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
          o = this.Read12_ResourceDonationMissionData(true, true);
        }
        else {
          throw this.CreateUnknownNodeException();
        }
      }
      else {
        // The reader reached something other than an element, such as the end of the input. The
        // node is reported, and the method falls through and returns null.
        this.UnknownNode(null, @":ResourceDonationMissionData");
      }
      return ((object)(o));
    }
    
    /// <summary>
    /// This method builds one mission object from the current element. isNullable allows xsi:nil,
    /// and checkType makes any xsi:type attribute match ResourceDonationMissionData exactly.
    /// </summary>
    private LostEmpire.LoadSave.DataElements.ResourceDonationMissionData Read12_ResourceDonationMissionData(bool isNullable, bool checkType) {
      System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
      bool isNull = false;
      if (isNullable) {
        isNull = this.ReadNull();
      }
      // The type check runs before the nil check, so an element that is nil but carries a
      // mismatched xsi:type still throws.
      if ((checkType && !((xsiType == null)))) {
        if ((((object)(xsiType.Name) != (object)(this.id1_ResourceDonationMissionData)) 
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
          throw this.CreateUnknownTypeException(xsiType);
        }
      }
      if (isNull) {
        return null;
      }
      LostEmpire.LoadSave.DataElements.ResourceDonationMissionData o = new LostEmpire.LoadSave.DataElements.ResourceDonationMissionData();
      // There is one flag per field, in the order id, activationTurn, objectives,
      // fleetTargetsIndices, systemTargetsIndices, status, hasDonated, donations, storyRaceName. A
      // field that appears a second time no longer matches its branch and is skipped as unknown,
      // so the first value wins.
      bool[] paramsRead = new bool[9];
      // Attributes are not data for this type. Any attribute other than an xmlns declaration is
      // reported as unknown, and reading goes on.
      while (Reader.MoveToNextAttribute()) {
        if (!this.IsXmlnsAttribute(Reader.Name)) {
          this.UnknownNode(((object)(o)));
        }
      }
      Reader.MoveToElement();
      // For an empty element such as <ResourceDonationMissionData/>, the object is returned with
      // whatever its constructor set, and no child is read.
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      int whileIterations0 = 0;
      // These two counters let CheckReaderCount detect a pass through the loop that did not move
      // the reader forward, so a stuck reader cannot loop forever.
      int readerCount0 = ReaderCount;
      while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                  && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
          if ((!paramsRead[0] 
                      && ((object)(Reader.LocalName) == (object)(this.id3_id) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // XmlConvert.ToInt32 throws on text that is not an integer or that falls outside the
            // Int32 range, and the whole read then stops.
            o.id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[0] = true;
          }
          else if ((!paramsRead[1] 
                      && ((object)(Reader.LocalName) == (object)(this.id4_activationTurn) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[1] = true;
          }
          else if ((!paramsRead[2] 
                      && ((object)(Reader.LocalName) == (object)(this.id5_objectives) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // Each list is read by a fresh SerializableList through ReadSerializable, so a list
            // element's contents are parsed by that type's own IXmlSerializable code, not here.
            o.objectives = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())))));
            paramsRead[2] = true;
          }
          else if ((!paramsRead[3] 
                      && ((object)(Reader.LocalName) == (object)(this.id6_fleetTargetsIndices) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.fleetTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
            paramsRead[3] = true;
          }
          else if ((!paramsRead[4] 
                      && ((object)(Reader.LocalName) == (object)(this.id7_systemTargetsIndices) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.systemTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
            paramsRead[4] = true;
          }
          else if ((!paramsRead[5] 
                      && ((object)(Reader.LocalName) == (object)(this.id8_status) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // Status is stored as the enum member's name in text, for example
            // <status>Active</status>.
            o.status = this.Read1_QuestStatus(Reader.ReadElementString());
            paramsRead[5] = true;
          }
          else if ((!paramsRead[6] 
                      && ((object)(Reader.LocalName) == (object)(this.id9_hasDonated) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // This follows XML Schema boolean rules, so "true", "false", "1" and "0" are accepted.
            // For example, <hasDonated>1</hasDonated> sets true.
            o.hasDonated = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
            paramsRead[6] = true;
          }
          else if ((!paramsRead[7] 
                      && ((object)(Reader.LocalName) == (object)(this.id10_donations) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.donations = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.Donation>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.Donation>())))));
            paramsRead[7] = true;
          }
          else if ((!paramsRead[8] 
                      && ((object)(Reader.LocalName) == (object)(this.id11_storyRaceName) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // The text is taken as is, and an empty <storyRaceName/> gives an empty string, not
            // null.
            o.storyRaceName = Reader.ReadElementString();
            paramsRead[8] = true;
          }
          else {
            // An unrecognised element, or a repeated one, is handed to UnknownNode, which skips
            // it. Elements can therefore appear in any order, and extra ones do not break loading.
            this.UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :hasDonated, :donations, :storyRaceName");
          }
        }
        else {
          // Non-element content between fields, such as stray text, is skipped the same way.
          this.UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :hasDonated, :donations, :storyRaceName");
        }
        Reader.MoveToContent();
        this.CheckReaderCount(ref whileIterations0, ref readerCount0);
      }
      // This consumes the closing tag so the caller's reader sits just past this object.
      this.ReadEndElement();
      return o;
    }
    
    /// <summary>
    /// The text must match a member name exactly, including case. For example, "Active" maps to
    /// QuestStatus.Active, while "active" or a number such as "3" reaches the default case and
    /// throws.
    /// </summary>
    private LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
      switch (s) {
        case @"NeverPresented":
          return LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented;
        case @"BeingPresented":
          return LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented;
        case @"Declined":
          return LostEmpire.GameLogic.Missions.QuestStatus.Declined;
        case @"Active":
          return LostEmpire.GameLogic.Missions.QuestStatus.Active;
        case @"Failed":
          return LostEmpire.GameLogic.Missions.QuestStatus.Failed;
        case @"Completed":
          return LostEmpire.GameLogic.Missions.QuestStatus.Completed;
        case @"CompletedAndRewardsGiven":
          return LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven;
        default:
          throw this.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.QuestStatus));
      }
    }
    
    protected override void InitCallbacks() {
    }
    
    /// <summary>
    /// Each name is added to the reader's NameTable, and the stored result is the shared instance.
    /// This is what makes the reference comparisons in the read methods valid, so the strings here
    /// must match the element names that are written exactly.
    /// </summary>
    protected override void InitIDs() {
      this.id11_storyRaceName = Reader.NameTable.Add(@"storyRaceName");
      this.id3_id = Reader.NameTable.Add(@"id");
      this.id10_donations = Reader.NameTable.Add(@"donations");
      this.id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
      this.id8_status = Reader.NameTable.Add(@"status");
      this.id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
      this.id5_objectives = Reader.NameTable.Add(@"objectives");
      this.id9_hasDonated = Reader.NameTable.Add(@"hasDonated");
      this.id2_Item = Reader.NameTable.Add(@"");
      this.id1_ResourceDonationMissionData = Reader.NameTable.Add(@"ResourceDonationMissionData");
      this.id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
    }
  }
  
  /// <summary>
  /// This base class ties serializers in this namespace to the ResourceDonationMissionData reader
  /// and writer pair, so Serialize and Deserialize can cast the reader or writer they receive.
  /// </summary>
  public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
    
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
      return new XmlSerializationReaderResourceDonationMissionData();
    }
    
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
      return new XmlSerializationWriterResourceDonationMissionData();
    }
  }

  public sealed class ResourceDonationMissionDataSerializer : XmlSerializer1 {
    
    /// <summary>
    /// This is true only when the reader is on a start element named ResourceDonationMissionData in
    /// the empty namespace. It does not look at the element's contents.
    /// </summary>
    public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
      return xmlReader.IsStartElement(@"ResourceDonationMissionData", @"");
    }
    
    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
      ((XmlSerializationWriterResourceDonationMissionData)(writer)).Write13_ResourceDonationMissionData(objectToSerialize);
    }
    
    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
      return ((XmlSerializationReaderResourceDonationMissionData)(reader)).Read13_ResourceDonationMissionData();
    }
  }

  /// <summary>
  /// This maps the single type ResourceDonationMissionData to its reader, its writer and its
  /// serializer. Any other type gets false or null here.
  /// </summary>
  public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
    
    private System.Collections.Hashtable readMethods;
    
    private System.Collections.Hashtable writeMethods;
    
    private System.Collections.Hashtable typedSerializers;
    
    /// <summary>
    /// Each get returns a new reader. Reader instances hold per-document state such as the name
    /// fields, so one reader is not shared between reads.
    /// </summary>
    public override System.Xml.Serialization.XmlSerializationReader Reader {
      get {
        return new XmlSerializationReaderResourceDonationMissionData();
      }
    }
    
    public override System.Xml.Serialization.XmlSerializationWriter Writer {
      get {
        return new XmlSerializationWriterResourceDonationMissionData();
      }
    }
    
    /// <summary>
    /// The table is built on first use. Its key is the type name followed by "::", and its value is
    /// the name of the top-level read method. The inner second null check keeps a table that is
    /// already stored from being replaced.
    /// </summary>
    public override System.Collections.Hashtable ReadMethods {
      get {
        if ((this.readMethods == null)) {
          System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
          _tmp[@"LostEmpire.LoadSave.DataElements.ResourceDonationMissionData::"] = @"Read13_ResourceDonationMissionData";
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
          _tmp[@"LostEmpire.LoadSave.DataElements.ResourceDonationMissionData::"] = @"Write13_ResourceDonationMissionData";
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
          // Add would throw on a duplicate key, but it runs only while the table is still unset,
          // and each new table holds this single entry.
          _tmp.Add(@"LostEmpire.LoadSave.DataElements.ResourceDonationMissionData::", new ResourceDonationMissionDataSerializer());
          if ((this.typedSerializers == null)) {
            this.typedSerializers = _tmp;
          }
        }
        return this.typedSerializers;
      }
    }
    
    public override System.Boolean CanSerialize(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ResourceDonationMissionData))) {
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// This returns a new serializer for each call with the mission type, and returns null for
    /// every other type, including derived types.
    /// </summary>
    public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ResourceDonationMissionData))) {
        return new ResourceDonationMissionDataSerializer();
      }
      return null;
    }
  }
}
