/*
 * Writes a Diplomaci_Info object as XML. Write5_Diplomaci_Info starts the document and writes the
 * root, Write4_Diplomaci_Info writes the Relations list, and each relation and its pacts are
 * written by Write3_DiplomacticRelation_Data and Write2_Pact_Data. All three inner methods follow
 * one pattern: a null object becomes a nil tag when nullable, and a runtime type other than the
 * exact declared type throws. Null array properties are left out entirely, while empty ones
 * produce an empty wrapper element.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Info {
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Serializer Class
  /// </summary>
  public class XmlSerializationWriterDiplomaci_Info : System.Xml.Serialization.XmlSerializationWriter {

    /// <summary>
    /// Method for Writing object of type LostEmpire.LoadSave.DataElements.Diplomaci_Info
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    /// </summary>
    public void Write5_Diplomaci_Info(object o) {
      WriteStartDocument();
      // A null root still produces a document, consisting of a nil-marked Diplomaci_Info element.
      if (o == null) {
        WriteNullTagLiteral(@"Diplomaci_Info", @"");
        return;
      }
      TopLevelElement();
      Write4_Diplomaci_Info(@"Diplomaci_Info", @"", ((global::LostEmpire.LoadSave.DataElements.Diplomaci_Info)o), true, false);
    }

    /// <summary>
    /// Method for Writing object of type LostEmpire.LoadSave.DataElements.Diplomaci_Info
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    /// </summary>
    void Write4_Diplomaci_Info(string n, string ns, global::LostEmpire.LoadSave.DataElements.Diplomaci_Info o, bool isNullable, bool needType) {
      if (o == null) {
        if (isNullable) WriteNullTagLiteral(n, ns);
        return;
      }
      // With needType false, a subclass of Diplomaci_Info is rejected instead of being written
      // with an xsi:type.
      if (!needType) {
        System.Type t = o.GetType();
        if (t != typeof(global::LostEmpire.LoadSave.DataElements.Diplomaci_Info)) throw CreateUnknownTypeException(o);
      }
      WriteStartElement(n, ns, o, false, null);
      if (needType) WriteXsiType(@"Diplomaci_Info", @"");
      global::LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data[] a_0_0 = (global::LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data[])o.@Relations;
      // A null Relations array writes nothing, while an empty array writes an empty Relations
      // element, so the two cases stay distinguishable in the output.
      if (a_0_0!= null) {
        {
          WriteStartElement(@"Relations", @"", null, false);
          for (int ia_0_0 = 0; ia_0_0 < ((System.Array)a_0_0).Length; ia_0_0++) {
            // Entries are passed with isNullable true, so a null entry becomes a nil-marked
            // DiplomacticRelation_Data element and keeps its position in the list.
            Write3_DiplomacticRelation_Data(@"DiplomacticRelation_Data", @"", ((global::LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)a_0_0[ia_0_0]), true, false);
          }
          WriteEndElement();
        }
      }
      WriteEndElement(o);
    }

    /// <summary>
    /// Method for Writing object of type LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    /// </summary>
    void Write3_DiplomacticRelation_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o, bool isNullable, bool needType) {
      if (o == null) {
        if (isNullable) WriteNullTagLiteral(n, ns);
        return;
      }
      if (!needType) {
        System.Type t = o.GetType();
        if (t != typeof(global::LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)) throw CreateUnknownTypeException(o);
      }
      WriteStartElement(n, ns, o, false, null);
      if (needType) WriteXsiType(@"DiplomacticRelation_Data", @"");
      // XmlConvert writes bools as true or false, so the text does not depend on the current
      // culture.
      WriteElementStringRaw(@"AtWar", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.@AtWar)));
      WriteElementStringRaw(@"CurrentlyNegotiating", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.@CurrentlyNegotiating)));
      global::LostEmpire.LoadSave.DataElements.Pact_Data[] a_2_0 = (global::LostEmpire.LoadSave.DataElements.Pact_Data[])o.@Pacts;
      if (a_2_0!= null) {
        {
          WriteStartElement(@"Pacts", @"", null, false);
          for (int ia_2_0 = 0; ia_2_0 < ((System.Array)a_2_0).Length; ia_2_0++) {
            // Pacts follow the same null and empty rules as Relations, and null pacts become
            // nil-marked Pact_Data elements.
            Write2_Pact_Data(@"Pact_Data", @"", ((global::LostEmpire.LoadSave.DataElements.Pact_Data)a_2_0[ia_2_0]), true, false);
          }
          WriteEndElement();
        }
      }
      // Ints are written in invariant form, for example -3 becomes "-3", regardless of culture.
      WriteElementStringRaw(@"OwnerID1", @"", System.Xml.XmlConvert.ToString((int)((int)o.@OwnerID1)));
      WriteElementStringRaw(@"OwnerID2", @"", System.Xml.XmlConvert.ToString((int)((int)o.@OwnerID2)));
      WriteEndElement(o);
    }

    /// <summary>
    /// Method for Writing object of type LostEmpire.LoadSave.DataElements.Pact_Data
    /// <para>XmlTypeName</para>
    /// <para>XmlNamespace</para>
    /// </summary>
    void Write2_Pact_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.Pact_Data o, bool isNullable, bool needType) {
      if (o == null) {
        if (isNullable) WriteNullTagLiteral(n, ns);
        return;
      }
      if (!needType) {
        System.Type t = o.GetType();
        if (t != typeof(global::LostEmpire.LoadSave.DataElements.Pact_Data)) throw CreateUnknownTypeException(o);
      }
      WriteStartElement(n, ns, o, false, null);
      if (needType) WriteXsiType(@"Pact_Data", @"");
      WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.@Active)));
      // TurnsLeft is written as plain integer text, including negative or zero values.
      WriteElementStringRaw(@"TurnsLeft", @"", System.Xml.XmlConvert.ToString((int)((int)o.@TurnsLeft)));
      WriteEndElement(o);
    }

    /// <summary>
    /// No callbacks are registered; every type here is written by the methods above.
    /// </summary>
    protected override void InitCallbacks() {
    }
  }

}
