/*
 * Writes and reads LostEmpire.LoadSave.DataElements.ScienceData as a ScienceData XML element with
 * four child elements: Level, Progress, Active and Locked. On save, Write3 starts the document and
 * Write2 emits the fields in that fixed order. On load, Read3 checks the root element and Read2
 * accepts the same four elements in any order. ScienceDataSerializer and XmlSerializerContract
 * connect this writer and reader to the XmlSerializer API, and handle this one type only.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ScienceData {
  using System.Xml.Serialization;
  using System;
  using System.Collections;
  using System.Xml.Schema;
  
  
  public class XmlSerializationWriterScienceData : System.Xml.Serialization.XmlSerializationWriter {
    
    /// <summary>
    /// This is the entry point for saving. A null object becomes a ScienceData element marked nil,
    /// so reading that element back gives null.
    /// </summary>
    public void Write3_ScienceData(object o) {
      WriteStartDocument();
      if ((o == null)) {
        WriteNullTagLiteral(@"ScienceData", @"");
        return;
      }
      TopLevelElement();
      // needType is false here, so only objects whose runtime type is exactly ScienceData are
      // written. A derived type throws in Write2 instead of being saved without its extra data.
      this.Write2_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(o)), true, false);
    }
    
    /// <summary>
    /// The element name and namespace come in as arguments, so the same body writes the element
    /// under whatever name the caller gives it.
    /// </summary>
    private void Write2_ScienceData(string n, string ns, LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType) {
      if ((o == null)) {
        if (isNullable) {
          WriteNullTagLiteral(n, ns);
        }
        return;
      }
      if ((needType == false)) {
        System.Type t = o.GetType();
        if ((t != typeof(LostEmpire.LoadSave.DataElements.ScienceData))) {
          throw CreateUnknownTypeException(o);
        }
      }
      // Element names are written with an empty namespace, matching the empty-namespace checks
      // done when reading.
      WriteStartElement(n, ns, o, false, null);
      if (needType) {
        WriteXsiType(@"ScienceData", @"");
      }
      // Values are written as invariant XML text, for example Level 3, Progress 40, Active true
      // and Locked false. These give
      // <Level>3</Level><Progress>40</Progress><Active>true</Active><Locked>false</Locked>.
      WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString(((int)(o.Level))));
      WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString(((int)(o.Progress))));
      WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(((bool)(o.Active))));
      WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString(((bool)(o.Locked))));
      WriteEndElement(o);
    }
    
    protected override void InitCallbacks() {
    }
  }
  
  public class XmlSerializationReaderScienceData : System.Xml.Serialization.XmlSerializationReader {
    
    private string id5_Active;
    
    private string id3_Level;
    
    private string id6_Locked;
    
    private string id2_Item;
    
    private string id1_ScienceData;
    
    private string id4_Progress;
    
    /// <summary>
    /// This is the entry point for loading. It returns null for an element marked nil, or when the
    /// reader is not on an element. Any other root name throws.
    /// </summary>
    public object Read3_ScienceData() {
      object o = null;
      Reader.MoveToContent();
      if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
        if (((object)(Reader.LocalName) == (object)(this.id1_ScienceData) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
          o = this.Read2_ScienceData(true, true);
        }
        else {
          throw this.CreateUnknownNodeException();
        }
      }
      else {
        this.UnknownNode(null, @":ScienceData");
      }
      return ((object)(o));
    }
    
    /// <summary>
    /// This fills one ScienceData object. Any element it does not see keeps the value set by the
    /// ScienceData constructor.
    /// </summary>
    private LostEmpire.LoadSave.DataElements.ScienceData Read2_ScienceData(bool isNullable, bool checkType) {
      System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
      bool isNull = false;
      if (isNullable) {
        isNull = this.ReadNull();
      }
      // An xsi:type other than ScienceData in the empty namespace throws, even on a nil element,
      // because this test runs before the nil return.
      if ((checkType && !((xsiType == null)))) {
        if ((((object)(xsiType.Name) != (object)(this.id1_ScienceData)) 
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
          throw this.CreateUnknownTypeException(xsiType);
        }
      }
      if (isNull) {
        return null;
      }
      LostEmpire.LoadSave.DataElements.ScienceData o = new LostEmpire.LoadSave.DataElements.ScienceData();
      // The flags follow the order Level, Progress, Active, Locked. The first copy of each element
      // is used, and any repeat is skipped as unknown.
      bool[] paramsRead = new bool[4];
      while (Reader.MoveToNextAttribute()) {
        if (!this.IsXmlnsAttribute(Reader.Name)) {
          this.UnknownNode(((object)(o)));
        }
      }
      Reader.MoveToElement();
      // An empty <ScienceData/> returns a default object without reading any field.
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      int whileIterations0 = 0;
      // This is the reader position at the start of the loop, used by CheckReaderCount to stop a
      // loop that makes no progress.
      int readerCount0 = ReaderCount;
      while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                  && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
          // Order does not matter. For example,
          // <ScienceData><Progress>5</Progress><Level>2</Level></ScienceData> gives Level 2 and
          // Progress 5, and Active and Locked stay at their defaults.
          if ((!paramsRead[0] 
                      && ((object)(Reader.LocalName) == (object)(this.id3_Level) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // Text that is not an integer, or that falls outside the Int32 range, throws and ends
            // the load.
            o.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[0] = true;
          }
          else if ((!paramsRead[1] 
                      && ((object)(Reader.LocalName) == (object)(this.id4_Progress) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
            paramsRead[1] = true;
          }
          else if ((!paramsRead[2] 
                      && ((object)(Reader.LocalName) == (object)(this.id5_Active) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            // XML Schema boolean text is accepted, so "1" gives true and "0" gives false, as do
            // "true" and "false".
            o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
            paramsRead[2] = true;
          }
          else if ((!paramsRead[3] 
                      && ((object)(Reader.LocalName) == (object)(this.id6_Locked) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
            o.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
            paramsRead[3] = true;
          }
          else {
            // Elements with other names are skipped through UnknownNode, so a file with extra
            // fields still loads.
            this.UnknownNode(((object)(o)), @":Level, :Progress, :Active, :Locked");
          }
        }
        else {
          this.UnknownNode(((object)(o)), @":Level, :Progress, :Active, :Locked");
        }
        Reader.MoveToContent();
        this.CheckReaderCount(ref whileIterations0, ref readerCount0);
      }
      // This reads the closing ScienceData tag, leaving the reader after this object.
      this.ReadEndElement();
      return o;
    }
    
    protected override void InitCallbacks() {
    }
    
    /// <summary>
    /// These names must equal the element names written by Write2, because the read loop compares
    /// the stored table strings by reference.
    /// </summary>
    protected override void InitIDs() {
      this.id5_Active = Reader.NameTable.Add(@"Active");
      this.id3_Level = Reader.NameTable.Add(@"Level");
      this.id6_Locked = Reader.NameTable.Add(@"Locked");
      this.id2_Item = Reader.NameTable.Add(@"");
      this.id1_ScienceData = Reader.NameTable.Add(@"ScienceData");
      this.id4_Progress = Reader.NameTable.Add(@"Progress");
    }
  }
  
  /// <summary>
  /// This base class fixes the reader and writer types, which lets ScienceDataSerializer cast the
  /// instances it is given.
  /// </summary>
  public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
    
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
      return new XmlSerializationReaderScienceData();
    }
    
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
      return new XmlSerializationWriterScienceData();
    }
  }

  public sealed class ScienceDataSerializer : XmlSerializer1 {
    
    /// <summary>
    /// This checks only the name and empty namespace of the current start element.
    /// </summary>
    public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
      return xmlReader.IsStartElement(@"ScienceData", @"");
    }
    
    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
      ((XmlSerializationWriterScienceData)(writer)).Write3_ScienceData(objectToSerialize);
    }
    
    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
      return ((XmlSerializationReaderScienceData)(reader)).Read3_ScienceData();
    }
  }

  /// <summary>
  /// This registers only the ScienceData type. Other types are refused by CanSerialize and
  /// GetSerializer.
  /// </summary>
  public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
    
    private System.Collections.Hashtable readMethods;
    
    private System.Collections.Hashtable writeMethods;
    
    private System.Collections.Hashtable typedSerializers;
    
    public override System.Xml.Serialization.XmlSerializationReader Reader {
      get {
        return new XmlSerializationReaderScienceData();
      }
    }
    
    public override System.Xml.Serialization.XmlSerializationWriter Writer {
      get {
        return new XmlSerializationWriterScienceData();
      }
    }
    
    /// <summary>
    /// Each table is built lazily on the first get and then reused. The key is the type name plus
    /// "::", and the value is the name of the top-level method.
    /// </summary>
    public override System.Collections.Hashtable ReadMethods {
      get {
        if ((this.readMethods == null)) {
          System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
          _tmp[@"LostEmpire.LoadSave.DataElements.ScienceData::"] = @"Read3_ScienceData";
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
          _tmp[@"LostEmpire.LoadSave.DataElements.ScienceData::"] = @"Write3_ScienceData";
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
          _tmp.Add(@"LostEmpire.LoadSave.DataElements.ScienceData::", new ScienceDataSerializer());
          if ((this.typedSerializers == null)) {
            this.typedSerializers = _tmp;
          }
        }
        return this.typedSerializers;
      }
    }
    
    public override System.Boolean CanSerialize(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ScienceData))) {
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// This creates a new serializer for each call for ScienceData, and returns null for any other
    /// type.
    /// </summary>
    public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
      if ((type == typeof(LostEmpire.LoadSave.DataElements.ScienceData))) {
        return new ScienceDataSerializer();
      }
      return null;
    }
  }
}
