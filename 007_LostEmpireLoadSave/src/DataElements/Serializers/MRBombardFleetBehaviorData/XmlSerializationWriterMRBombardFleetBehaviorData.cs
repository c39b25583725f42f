/*
 * Writes a MRBombardFleetBehaviorData object as XML through the XmlSerializationWriter base.
 * Write6 is the public entry point: it starts the document, writes a nil root for null input, and
 * otherwise hands the object to Write5. Write5 checks the object's exact type and emits
 * CurrentState, StartPosition, TurnsToBombard and TargetSystemID as child elements in that fixed
 * order. It passes the position to Write4_Vector3, which writes X, Y and Z.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MRBombardFleetBehaviorData
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterMRBombardFleetBehaviorData : System.Xml.Serialization.XmlSerializationWriter
    {
        
        public void Write6_MRBombardFleetBehaviorData(object o)
        {
            WriteStartDocument();
            if ((o == null))
            {
                // A null root is written as an element marked xsi:nil rather than left out, so the
                // output is still a document with one root.
                WriteNullTagLiteral(@"MRBombardFleetBehaviorData", @"");
                return;
            }
            TopLevelElement();
            Write5_MRBombardFleetBehaviorData(@"MRBombardFleetBehaviorData", @"", ((LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData)(o)), true, false);
        }
        
        private void Write5_MRBombardFleetBehaviorData(string n, string ns, LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false the runtime type must match exactly, so a subclass instance
            // throws instead of being written with an xsi:type.
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                WriteXsiType(@"MRBombardFleetBehaviorData", @"");
            }
            // The int casts write the numeric value as text: a CurrentState whose value is 3
            // becomes <CurrentState>3</CurrentState>.
            WriteElementStringRaw(@"CurrentState", @"", System.Xml.XmlConvert.ToString(((int)(o.CurrentState))));
            Write4_Vector3(@"StartPosition", @"", o.StartPosition, false);
            WriteElementStringRaw(@"TurnsToBombard", @"", System.Xml.XmlConvert.ToString(((int)(o.TurnsToBombard))));
            WriteElementStringRaw(@"TargetSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.TargetSystemID))));
            WriteEndElement(o);
        }
        
        private void Write4_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType)
        {
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                WriteXsiType(@"Vector3", @"");
            }
            // XmlConvert formats floats culture-invariantly, so 1.5f is written as 1.5 and never
            // with a comma as the decimal separator.
            WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.X))));
            WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks()
        {
        }
    }
}
