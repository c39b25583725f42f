/*
 * Saves and loads LostEmpire.LoadSave.DataElements.ShipData as a ShipData XML element with seven
 * integer child elements. Write3 starts the document and Write2 writes HitPoints, Damage,
 * HulldesignID, OwnerID, HullClass, Role and ownerFleetID in that order. Read3 checks the root
 * element and Read2 takes those elements back in any order, each once. ShipDataSerializer and
 * XmlSerializerContract expose this pair through the XmlSerializer API for the ShipData type
 * alone.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ShipData {
  using System.Xml.Serialization;
  using System;
  using System.Collections;
  using System.Xml.Schema;
  
  
  public class XmlSerializationWriterShipData : System.Xml.Serialization.XmlSerializationWriter {
    
    /// <summary>
    /// A null ship is written as a ShipData element marked nil, which Read3 turns back into null.
    /// </summary>
    public void Write3_ShipData(object o) {
      WriteStartDocument();
      if ((o == null)) {
        WriteNullTagLiteral(@"ShipData", @"");
        return;
      }
      TopLevelElement();
      // With needType false, Write2 accepts only objects whose runtime type is exactly ShipData,
      // and anything derived from it throws.
      this.Write2_ShipData(@"ShipData", @"", ((LostEmpire.LoadSave.DataElements.ShipData)(o)), true, false);
    }
    
    private void Write2_ShipData(string n, string ns, LostEmpire.LoadSave.DataElements.ShipData o, bool isNullable, bool needType) {
      if ((o == null)) {
        if (isNullable) {
          WriteNullTagLiteral(n, ns);
        }
        return;
      }
      // This type check runs before anything is written, so a rejected object leaves no partial
      // element behind.
      if ((needType == false)) {
        System.Type t = o.GetType();
        if ((t != typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
          throw CreateUnknownTypeException(o);
        }
      }
      WriteStartElement(n, ns, o, false, null);
      if (needType) {
        WriteXsiType(@"ShipData", @"");
      }
      // Every field is written as an invariant integer. For example, HitPoints 120 and Damage 15
      // become <HitPoints>120</HitPoints><Damage>15</Damage>.
      WriteElementStringRaw(@"HitPoints", @"", System.Xml.XmlConvert.ToString(((int)(o.HitPoints))));
      WriteElementStringRaw(@"Damage", @"", System.Xml.XmlConvert.ToString(((int)(o.Damage))));
      WriteElementStringRaw(@"HulldesignID", @"", System.Xml.XmlConvert.ToString(((int)(o.HulldesignID))));
      WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
      WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
      WriteElementStringRaw(@"Role", @"", System.Xml.XmlConvert.ToString(((int)(o.Role))));
      // ownerFleetID keeps its lower-case first letter here and in the reader's name table. The
      // two must match exactly, because names are compared by reference after being added to the
      // table.
      WriteElementStringRaw(@"ownerFleetID", @"", System.Xml.XmlConvert.ToString(((int)(o.ownerFleetID))));
      WriteEndElement(o);
    }
    
    protected override void InitCallbacks() {
    }
  }
  
  public class XmlSerializationReaderShipData : System.Xml.Serialization.XmlSerializationReader {
    
    private string id7_HullClass;
    
    private string id6_OwnerID;
    
    private string id5_HulldesignID;
    
    private string id2_Item;
    
    private string id3_HitPoints;
    
    private string id4_Damage;
    
    private string id1_ShipData;
    
    private string id9_ownerFleetID;
    
    private string id8_Role;
    
    /// <summary>
    /// This returns the ShipData object, or null for a nil element or when the reader is not on an
    /// element. A root element with another name or namespace throws.
    /// </summary>
    public object Read3_ShipData() {
      object o = null;
      Reader.MoveToContent();
      if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
        if (((object)(Reader.LocalName) == (object)(this.id1_ShipData) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
          o = this.Read2_ShipData(true, true);
        }
        else {
          throw this.CreateUnknownNodeException();
        }
      }
      else {
        this.UnknownNode(null, @":ShipData");
      }
      return ((object)(o));
    }
    
    /// <summary>
    /// This builds a ShipData from the current element. Fields whose elements are missing keep the
    /// values set by the ShipData constructor.
    /// </summary>
    private LostEmpire.LoadSave.DataElements.ShipData Read2_ShipData(bool isNullable, bool checkType) {
      System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
      bool isNull = false;
      if (isNullable) {
        isNull = this.ReadNull();
      }
      // An xsi:type must be ShipData in the empty namespace. This test runs before the nil check,
      // so a nil element with a mismatched type still throws.
      if ((checkType && !((xsiType == null)))) {
        if ((((object)(xsiType.Name) != (object)(this.id1_ShipData)) 
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
          throw this.CreateUnknownTypeException(xsiType);
        }
      }
      if (isNull) {
        return null;
      }
      LostEmpire.LoadSave.DataElements.ShipData o = new LostEmpire.LoadSave.DataElements.ShipData();
      // There are seven flags, one per field in the order they are written. After a field is read,
      // a repeat of its element no longer matches and is skipped.
      bool[] paramsRead = new bool[7];
      // Attributes other than xmlns declarations are reported as unknown and otherwise ignored.
      while (Reader.MoveToNextAttribute()) {
        if (!this.IsXmlnsAttribute(Reader.Name)) {
          this.UnknownNode(((object)(o)));
        }
      }
      Reader.MoveToElement();
      // An empty <ShipData/> gives a ship with constructor defaults.
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      int whileIterations0 = 0;
      // CheckReaderCount uses this start count to detect a loop pass that did not advance the
      // reader.
      int readerCount0 = ReaderCount;
      while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                  && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
          if ((!paramsRead[0] 
                      && ((object)(Reader.LocalName) == (object)(this.id3_HitPoints) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // Each integer field goes through XmlConvert.ToInt32, which throws on non-numeric text
            // or values outside the Int32 range. For example, "99999999999" fails and the whole
            // load stops.
            o.HitPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[0] = true;
          }
          else if ((!paramsRead[1] 
                      && ((object)(Reader.LocalName) == (object)(this.id4_Damage) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.Damage = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[1] = true;
          }
          else if ((!paramsRead[2] 
                      && ((object)(Reader.LocalName) == (object)(this.id5_HulldesignID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.HulldesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[2] = true;
          }
          else if ((!paramsRead[3] 
                      && ((object)(Reader.LocalName) == (object)(this.id6_OwnerID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[3] = true;
          }
          else if ((!paramsRead[4] 
                      && ((object)(Reader.LocalName) == (object)(this.id7_HullClass) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // HullClass and Role are read as plain integers. No range check is made here, so any
            // Int32 value is accepted.
            o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[4] = true;
          }
          else if ((!paramsRead[5] 
                      && ((object)(Reader.LocalName) == (object)(this.id8_Role) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.Role = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[5] = true;
          }
          else if ((!paramsRead[6] 
                      && ((object)(Reader.LocalName) == (object)(this.id9_ownerFleetID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.ownerFleetID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[6] = true;
          }
          else {
            // Unrecognised or repeated elements are skipped through UnknownNode, so element order
            // and extra elements do not stop a load.
            this.UnknownNode(((object)(o)), @":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
          }
        }
        else {
          this.UnknownNode(((object)(o)), @":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
        }
        Reader.MoveToContent();
        this.CheckReaderCount(ref whileIterations0, ref readerCount0);
      }
      // This consumes the closing ShipData tag so the caller's reader continues after the ship.
      this.ReadEndElement();
      return o;
    }
    
    protected override void InitCallbacks() {
    }
    
    /// <summary>
    /// Each name is stored as the instance returned by the reader's NameTable. This has to happen
    /// before Read2 runs, because its comparisons are by reference.
    /// </summary>
    protected override void InitIDs() {
      this.id7_HullClass = Reader.NameTable.Add(@"HullClass");
      this.id6_OwnerID = Reader.NameTable.Add(@"OwnerID");
      this.id5_HulldesignID = Reader.NameTable.Add(@"HulldesignID");
      this.id2_Item = Reader.NameTable.Add(@"");
      this.id3_HitPoints = Reader.NameTable.Add(@"HitPoints");
      this.id4_Damage = Reader.NameTable.Add(@"Damage");
      this.id1_ShipData = Reader.NameTable.Add(@"ShipData");
      this.id9_ownerFleetID = Reader.NameTable.Add(@"ownerFleetID");
      this.id8_Role = Reader.NameTable.Add(@"Role");
    }
  }
  
  /// <summary>
  /// This base class fixes the reader and writer types that ShipDataSerializer casts to.
  /// </summary>
  public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
    
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
      return new XmlSerializationReaderShipData();
    }
    
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
      return new XmlSerializationWriterShipData();
    }
  }

  public sealed class ShipDataSerializer : XmlSerializer1 {
    
    /// <summary>
    /// This is true only for a start element named ShipData with no namespace.
    /// </summary>
    public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
      return xmlReader.IsStartElement(@"ShipData", @"");
    }
    
    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
      ((XmlSerializationWriterShipData)(writer)).Write3_ShipData(objectToSerialize);
    }
    
    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
      return ((XmlSerializationReaderShipData)(reader)).Read3_ShipData();
    }
  }

  /// <summary>
  /// This covers only the ShipData type. Lookups for any other type give false or null.
  /// </summary>
  public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
    
    private System.Collections.Hashtable readMethods;
    
    private System.Collections.Hashtable writeMethods;
    
    private System.Collections.Hashtable typedSerializers;
    
    public override System.Xml.Serialization.XmlSerializationReader Reader {
      get {
        return new XmlSerializationReaderShipData();
      }
    }
    
    public override System.Xml.Serialization.XmlSerializationWriter Writer {
      get {
        return new XmlSerializationWriterShipData();
      }
    }
    
    /// <summary>
    /// The table is filled on the first get and reused afterwards. The second null check keeps a
    /// table that is already stored.
    /// </summary>
    public override System.Collections.Hashtable ReadMethods {
      get {
        if ((this.readMethods == null)) {
          System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
          _tmp[@"LostEmpire.LoadSave.DataElements.ShipData::"] = @"Read3_ShipData";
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
          _tmp[@"LostEmpire.LoadSave.DataElements.ShipData::"] = @"Write3_ShipData";
          if ((this.writeMethods == null)) {
            this.writeMethods = _tmp;
          }
        }
        return this.writeMethods;
      }
    }
    
    /// <summary>
    /// This holds one ShipDataSerializer under the key
    /// "LostEmpire.LoadSave.DataElements.ShipData::". Add runs only while the table is unset, so
    /// its duplicate-key exception is never reached.
    /// </summary>
    public override System.Collections.Hashtable TypedSerializers {
      get {
        if ((this.typedSerializers == null)) {
          System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
          _tmp.Add(@"LostEmpire.LoadSave.DataElements.ShipData::", new ShipDataSerializer());
          if ((this.typedSerializers == null)) {
            this.typedSerializers = _tmp;
          }
        }
        return this.typedSerializers;
      }
    }
    
    public override System.Boolean CanSerialize(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// This returns a new serializer each time it is asked for ShipData, and null for any other
    /// type.
    /// </summary>
    public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
        return new ShipDataSerializer();
      }
      return null;
    }
  }
}
