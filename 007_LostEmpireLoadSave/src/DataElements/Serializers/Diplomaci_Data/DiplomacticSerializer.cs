/*
 * Reads a Diplomaci_Data tree back from XML and plugs that reader into the XmlSerializer
 * machinery. Read5_Diplomaci_Data checks the root element and hands off to Read4_Diplomaci_Data.
 * Read4_Diplomaci_Data fills History, DeptToPlayers, HasEmassy, Influence and scienceInformation,
 * passing list items to Read2_DiplomaticHistory_Data and Read3_ArrayHolder. Every name check
 * compares string references against atoms that InitIDs stores from the reader's NameTable, so
 * InitIDs must have run on the same reader before any Read method. Diplomaci_DataSerializer routes
 * Deserialize to this reader and Serialize to XmlSerializationWriterDiplomaci_Data, and
 * XmlSerializerContract exposes both by type and by method name.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Data {
  using System;
  using System.Collections;
  using System.Xml.Serialization;

  /// <summary>
  /// Serializer Class
  /// </summary>
  public class XmlSerializationReaderDiplomaci_Data : System.Xml.Serialization.XmlSerializationReader {

    /// <summary>
    /// Method for Reading objects of type LostEmpire.LoadSave.DataElements.Diplomaci_Data
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    ///</summary>
    public object Read5_Diplomaci_Data() {
      // o stays null and is returned as null when the reader is not positioned on an element, for
      // example at the end of input.
      object o = null;
      // MoveToContent skips whitespace, comments and the XML declaration, so the root check below
      // sees the first real node.
      Reader.MoveToContent();
      if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
        // This is reference equality, not string comparison. The reader hands back the same
        // atomized instances that InitIDs added to its NameTable, so a matching name is the very
        // same object.
        if (((object) Reader.LocalName == (object)this.id1_Diplomaci_Data) && ((object) Reader.NamespaceURI == (object)this.id2_Item)) {
          // The root is read as nullable and type-checked, so xsi:nil="true" yields null and a
          // conflicting xsi:type throws.
          o = Read4_Diplomaci_Data(true,true);
        }
        else {
          // A root element with a different name or namespace is fatal rather than skipped.
          throw CreateUnknownNodeException();
        }
      }
      else {
        // A non-element node is passed to UnknownNode, and the method then returns null.
        UnknownNode(null, ":Diplomaci_Data");
      }
      return (object)o;
    }

    /// <summary>
    /// Method for Reading objects of type LostEmpire.LoadSave.DataElements.Diplomaci_Data
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    ///</summary>
    private LostEmpire.LoadSave.DataElements.Diplomaci_Data Read4_Diplomaci_Data(bool isNullable, bool checkType) {
      // xsiType is null when the element has no xsi:type attribute, and that case is accepted
      // below.
      System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
      bool isNull = false;
      // ReadNull looks for xsi:nil. When it finds it, ReadNull consumes the element, so returning
      // null leaves the reader already past it.
      if (isNullable) isNull = ReadNull();
      if (checkType) {
        // The branch is empty on purpose. A missing xsi:type, or one naming exactly Diplomaci_Data
        // in id2_Item, passes; anything else falls through to the throw.
        if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id1_Diplomaci_Data && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item)) {
        }
        else
          throw CreateUnknownTypeException((System.Xml.XmlQualifiedName) xsiType);
      }
      if (isNull) return null;
      // Properties absent from the XML keep whatever the Diplomaci_Data constructor gives them.
      LostEmpire.LoadSave.DataElements.Diplomaci_Data o = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
      // No attributes are mapped for this type, so each non-xmlns attribute is reported as unknown
      // against o and otherwise ignored.
      while (Reader.MoveToNextAttribute()) {
        if (!IsXmlnsAttribute(Reader.Name)) {
          UnknownNode(o);
        }
      }
      // Returns from the attributes to the element itself, so IsEmptyElement and ReadStartElement
      // act on the element.
      Reader.MoveToElement();
      // A self-closing Diplomaci_Data element yields an object with every property left at its
      // default.
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      // whileIterations0 and readerCount0 feed CheckReaderCount, which detects a pass through the
      // loop that leaves the reader where it was.
      int whileIterations0 = 0;
      int readerCount0 = ReaderCount;
      // Child elements are matched in any order. The loop ends at the closing tag or at the end of
      // input.
      while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
          if (((object) Reader.LocalName == (object)this.id3_History && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            // An xsi:nil History leaves o.History untouched instead of setting it.
            if (!ReadNull()) {
              // a_1 starts null and ca_1 counts the filled slots. EnsureArrayIndex grows the array
              // as needed, and ShrinkArray trims it to ca_1 afterwards.
              LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_1 = null;
              int ca_1 = 0;
              // An empty History element goes straight to ShrinkArray with a null array and a
              // count of zero.
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations1 = 0;
                int readerCount1 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id4_DiplomaticHistory_Data && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      // Each item is read as nullable, so an xsi:nil item adds a null entry and
                      // still counts. For example, three items with one nil give a length-3 array
                      // holding one null.
                      a_1 = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])EnsureArrayIndex(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data));      a_1[ca_1++] = Read2_DiplomaticHistory_Data(true, true);
                    }
                    else {
                      // Unrecognized children inside the list are reported and skipped without
                      // ending the list.
                      UnknownNode(null, ":DiplomaticHistory_Data");
                    }
                  }
                  else {
                    UnknownNode(null, ":DiplomaticHistory_Data");
                  }
                  Reader.MoveToContent();
                  // Without this check, a child the reader cannot advance past would loop forever.
                  CheckReaderCount(ref whileIterations1, ref readerCount1);
                }
                ReadEndElement();
              }
              // With isNullable false, ShrinkArray returns an empty array rather than null when
              // nothing was read. An empty History element therefore still sets History to a
              // zero-length array.
              o.History = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])ShrinkArray(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false);
            }
          }
          else if (((object) Reader.LocalName == (object)this.id5_DeptToPlayers && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            if (!ReadNull()) {
              int[] a_3 = null;
              int ca_3 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations2 = 0;
                int readerCount2 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id6_int && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      a_3 = (int[])EnsureArrayIndex(a_3, ca_3, typeof(int));
                      // ReadElementString reads one int element's text and moves past it.
                      // XmlConvert.ToInt32 throws on non-numeric text or on an out-of-range value
                      // such as 3000000000, which aborts the whole read.
                      a_3[ca_3++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    }
                    else {
                      UnknownNode(null, ":int");
                    }
                  }
                  else {
                    UnknownNode(null, ":int");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations2, ref readerCount2);
                }
                ReadEndElement();
              }
              // The array length equals the number of int elements read. For example, int elements
              // holding 5 and -2 give {5, -2}.
              o.DeptToPlayers = (int[])ShrinkArray(a_3, ca_3, typeof(int), false);
            }
          }
          else if (((object) Reader.LocalName == (object)this.id7_HasEmassy && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            if (!ReadNull()) {
              bool[] a_5 = null;
              int ca_5 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations3 = 0;
                int readerCount3 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id8_boolean && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      a_5 = (bool[])EnsureArrayIndex(a_5, ca_5, typeof(bool));
                      // XmlConvert.ToBoolean accepts true, false, 1 and 0 with surrounding
                      // whitespace trimmed; any other text throws.
                      a_5[ca_5++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                    }
                    else {
                      UnknownNode(null, ":boolean");
                    }
                  }
                  else {
                    UnknownNode(null, ":boolean");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations3, ref readerCount3);
                }
                ReadEndElement();
              }
              o.HasEmassy = (bool[])ShrinkArray(a_5, ca_5, typeof(bool), false);
            }
          }
          else if (((object) Reader.LocalName == (object)this.id9_Influence && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            if (!ReadNull()) {
              int[] a_7 = null;
              int ca_7 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations4 = 0;
                int readerCount4 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id6_int && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      a_7 = (int[])EnsureArrayIndex(a_7, ca_7, typeof(int));
                      // Each Influence item follows the same parsing and failure rules as
                      // DeptToPlayers.
                      a_7[ca_7++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    }
                    else {
                      UnknownNode(null, ":int");
                    }
                  }
                  else {
                    UnknownNode(null, ":int");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations4, ref readerCount4);
                }
                ReadEndElement();
              }
              o.Influence = (int[])ShrinkArray(a_7, ca_7, typeof(int), false);
            }
          }
          else if (((object) Reader.LocalName == (object)this.id10_scienceInformation && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            if (!ReadNull()) {
              LostEmpire.LoadSave.DataElements.ArrayHolder[] a_9 = null;
              int ca_9 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations5 = 0;
                int readerCount5 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id11_ArrayHolder && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      // Read3_ArrayHolder takes no nullable flag and never calls ReadNull, so
                      // items in scienceInformation are never read back as null.
                      a_9 = (LostEmpire.LoadSave.DataElements.ArrayHolder[])EnsureArrayIndex(a_9, ca_9, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder));      a_9[ca_9++] = Read3_ArrayHolder(true);
                    }
                    else {
                      UnknownNode(null, ":ArrayHolder");
                    }
                  }
                  else {
                    UnknownNode(null, ":ArrayHolder");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations5, ref readerCount5);
                }
                ReadEndElement();
              }
              o.scienceInformation = (LostEmpire.LoadSave.DataElements.ArrayHolder[])ShrinkArray(a_9, ca_9, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false);
            }
          }
          else {
            // Unknown children of Diplomaci_Data are reported along with the list of expected
            // names, then skipped.
            UnknownNode(o, ":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
          }
        }
        else {
          UnknownNode(o, ":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
        }
        Reader.MoveToContent();
        CheckReaderCount(ref whileIterations0, ref readerCount0);
      }
      // Consumes the closing tag so the caller's reader sits on whatever follows this element.
      ReadEndElement();
      return o;
    }

    /// <summary>
    /// Method for Reading objects of type LostEmpire.LoadSave.DataElements.ArrayHolder
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    ///</summary>
    private LostEmpire.LoadSave.DataElements.ArrayHolder Read3_ArrayHolder(bool checkType) {
      // Only the xsi:type is checked here. Without ReadNull, an ArrayHolder element is always
      // turned into an object.
      System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
      if (checkType) {
        if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id11_ArrayHolder && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item)) {
        }
        else
          throw CreateUnknownTypeException((System.Xml.XmlQualifiedName) xsiType);
      }
      LostEmpire.LoadSave.DataElements.ArrayHolder o;
      try {
        // The instance is created through reflection with NonPublic included, so a non-public
        // parameterless constructor also works.
        o = (LostEmpire.LoadSave.DataElements.ArrayHolder)System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
      } catch (System.MissingMethodException) {
        // If ArrayHolder has no parameterless constructor of any accessibility, this surfaces as a
        // serialization error naming the type.
        throw CreateInaccessibleConstructorException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
      } catch (System.Security.SecurityException) {
        // A security denial during construction is rethrown as a serialization-specific exception.
        throw CreateCtorHasSecurityException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
      }
      while (Reader.MoveToNextAttribute()) {
        if (!IsXmlnsAttribute(Reader.Name)) {
          UnknownNode(o);
        }
      }
      Reader.MoveToElement();
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      int whileIterations6 = 0;
      int readerCount6 = ReaderCount;
      while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
          if (((object) Reader.LocalName == (object)this.id12_data && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            // An xsi:nil data element leaves o.data as the constructor set it.
            if (!ReadNull()) {
              bool[] a_11 = null;
              int ca_11 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations7 = 0;
                int readerCount7 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id8_boolean && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      a_11 = (bool[])EnsureArrayIndex(a_11, ca_11, typeof(bool));
                      // Each boolean child becomes one entry in data, in document order.
                      a_11[ca_11++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                    }
                    else {
                      UnknownNode(null, ":boolean");
                    }
                  }
                  else {
                    UnknownNode(null, ":boolean");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations7, ref readerCount7);
                }
                ReadEndElement();
              }
              // For example, boolean children true and 0 give data = {true, false}. An empty data
              // element gives a zero-length array.
              o.data = (bool[])ShrinkArray(a_11, ca_11, typeof(bool), false);
            }
          }
          else {
            UnknownNode(o, ":data");
          }
        }
        else {
          UnknownNode(o, ":data");
        }
        Reader.MoveToContent();
        CheckReaderCount(ref whileIterations6, ref readerCount6);
      }
      ReadEndElement();
      return o;
    }

    /// <summary>
    /// Method for Reading objects of type LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    ///</summary>
    private LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read2_DiplomaticHistory_Data(bool isNullable, bool checkType) {
      System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
      bool isNull = false;
      // As in Read4_Diplomaci_Data, an xsi:nil item is consumed here and null is returned after
      // the type check.
      if (isNullable) isNull = ReadNull();
      if (checkType) {
        if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id4_DiplomaticHistory_Data && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item)) {
        }
        else
          throw CreateUnknownTypeException((System.Xml.XmlQualifiedName) xsiType);
      }
      if (isNull) return null;
      // Modifiers keeps the constructor's value unless a Modifiers child is present.
      LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
      while (Reader.MoveToNextAttribute()) {
        if (!IsXmlnsAttribute(Reader.Name)) {
          UnknownNode(o);
        }
      }
      Reader.MoveToElement();
      if (Reader.IsEmptyElement) {
        Reader.Skip();
        return o;
      }
      Reader.ReadStartElement();
      Reader.MoveToContent();
      int whileIterations8 = 0;
      int readerCount8 = ReaderCount;
      while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
          if (((object) Reader.LocalName == (object)this.id13_Modifiers && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
            if (!ReadNull()) {
              float[] a_13 = null;
              int ca_13 = 0;
              if ((Reader.IsEmptyElement)) {
                Reader.Skip();
              }
              else {
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations9 = 0;
                int readerCount9 = ReaderCount;
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                  if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)this.id14_float && (object) Reader.NamespaceURI == (object)this.id2_Item)) {
                      a_13 = (float[])EnsureArrayIndex(a_13, ca_13, typeof(float));
                      // XmlConvert.ToSingle also accepts INF, -INF and NaN; text that does not
                      // parse as a float throws.
                      a_13[ca_13++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                    }
                    else {
                      UnknownNode(null, ":float");
                    }
                  }
                  else {
                    UnknownNode(null, ":float");
                  }
                  Reader.MoveToContent();
                  CheckReaderCount(ref whileIterations9, ref readerCount9);
                }
                ReadEndElement();
              }
              // Modifiers ends up with one float per float child, in document order.
              o.Modifiers = (float[])ShrinkArray(a_13, ca_13, typeof(float), false);
            }
          }
          else {
            UnknownNode(o, ":Modifiers");
          }
        }
        else {
          UnknownNode(o, ":Modifiers");
        }
        Reader.MoveToContent();
        CheckReaderCount(ref whileIterations8, ref readerCount8);
      }
      ReadEndElement();
      return o;
    }

    /// <summary>
    /// No callbacks are registered, because every type here is read by the methods above.
    /// </summary>
    protected override void InitCallbacks() {
    }
    
    /// <summary>
    /// Add readonly string literals
    ///</summary>
    protected override void InitIDs() {
      // Adding to the reader's NameTable returns the atomized instance, which is what makes the
      // reference comparisons in the Read methods match.
      this.id8_boolean = Reader.NameTable.Add(@"boolean");
      this.id10_scienceInformation = Reader.NameTable.Add(@"scienceInformation");
      this.id7_HasEmassy = Reader.NameTable.Add(@"HasEmassy");
      this.id1_Diplomaci_Data = Reader.NameTable.Add(@"Diplomaci_Data");
      this.id14_float = Reader.NameTable.Add(@"float");
      this.id9_Influence = Reader.NameTable.Add(@"Influence");
      this.id3_History = Reader.NameTable.Add(@"History");
      this.id12_data = Reader.NameTable.Add(@"data");
      // id2_Item is the namespace that every element and xsi:type in this reader is compared
      // against.
      this.id2_Item = Reader.NameTable.Add(@"");
      this.id13_Modifiers = Reader.NameTable.Add(@"Modifiers");
      this.id6_int = Reader.NameTable.Add(@"int");
      this.id5_DeptToPlayers = Reader.NameTable.Add(@"DeptToPlayers");
      this.id4_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
      this.id11_ArrayHolder = Reader.NameTable.Add(@"ArrayHolder");
    }
    /// <summary>
    /// These atoms are set only by InitIDs. They stay null until it runs, so every name check fails
    /// before then.
    /// </summary>
    private string id8_boolean;
    private string id10_scienceInformation;
    private string id7_HasEmassy;
    private string id1_Diplomaci_Data;
    private string id14_float;
    private string id9_Influence;
    private string id3_History;
    private string id12_data;
    private string id2_Item;
    private string id13_Modifiers;
    private string id6_int;
    private string id5_DeptToPlayers;
    private string id4_DiplomaticHistory_Data;
    private string id11_ArrayHolder;
  }

  /// <summary>
  /// Pairs the Diplomaci_Data reader and writer so that subclasses get both through CreateReader
  /// and CreateWriter, with a new instance on each call.
  /// </summary>
  public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
      return new XmlSerializationReaderDiplomaci_Data();
    }
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
      return new XmlSerializationWriterDiplomaci_Data();
    }
  }

  public sealed class Diplomaci_DataSerializer : XmlSerializer1 {

    /// <summary>
    /// Only the current start element's name and namespace are tested; the content is not
    /// validated.
    /// </summary>
    public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
      return xmlReader.IsStartElement(@"Diplomaci_Data", @"");
    }

    /// <summary>
    /// The writer passed in must be the one built by CreateWriter, or the cast throws
    /// InvalidCastException.
    /// </summary>
    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
      ((XmlSerializationWriterDiplomaci_Data)writer).Write5_Diplomaci_Data(objectToSerialize);
    }

    /// <summary>
    /// The result can be null, for example for a root marked xsi:nil.
    /// </summary>
    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
      return ((XmlSerializationReaderDiplomaci_Data)reader).Read5_Diplomaci_Data();
    }
  }

  /// <summary>
  /// Lets XmlSerializer find the reader, the writer and Diplomaci_DataSerializer by type, using
  /// keys made of the full type name followed by "::".
  /// </summary>
  public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
    /// <summary>
    /// Each get builds a new reader, so nothing is shared between calls.
    /// </summary>
    public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderDiplomaci_Data(); } }
    public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterDiplomaci_Data(); } }
    System.Collections.Hashtable readMethods = null;
    public override System.Collections.Hashtable ReadMethods {
      get {
        // The table is built lazily. The second null check keeps a table another thread already
        // stored, though two threads may each build one.
        if (readMethods == null) {
          System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
          // Maps the type key to the name of the reader's entry method.
          _tmh[@"LostEmpire.LoadSave.DataElements.Diplomaci_Data::"] = @"Read5_Diplomaci_Data";
          if (readMethods == null) readMethods = _tmh;
        }
        return readMethods;
      }
    }
    System.Collections.Hashtable writeMethods = null;
    public override System.Collections.Hashtable WriteMethods {
      get {
        if (writeMethods == null) {
          System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
          // The value names Write5_Diplomaci_Data on the writer class.
          _tmh[@"LostEmpire.LoadSave.DataElements.Diplomaci_Data::"] = @"Write5_Diplomaci_Data";
          if (writeMethods == null) writeMethods = _tmh;
        }
        return writeMethods;
      }
    }
    System.Collections.Hashtable typedSerializers = null;
    public override System.Collections.Hashtable TypedSerializers {
      get {
        if (typedSerializers == null) {
          System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
          // Add throws on a duplicate key, but this fresh table only ever receives one key.
          _tmh.Add(@"LostEmpire.LoadSave.DataElements.Diplomaci_Data::", new Diplomaci_DataSerializer());
          if (typedSerializers == null) typedSerializers = _tmh;
        }
        return typedSerializers;
      }
    }

    /// <summary>
    /// Only the exact Diplomaci_Data type is accepted; subclasses return false.
    /// </summary>
    public override System.Boolean CanSerialize(System.Type type) {
      if (type == typeof(global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)) return true;
      return false;
    }

    public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
      // Returns a fresh serializer on each call, and null for any other type.
      if (type == typeof(global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)) return new LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Data.Diplomaci_DataSerializer();
      return null;
    }
  }

}
