/*
 * Serializable pair of integer codes: a message type and a pact.
 */
using System;

using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public struct MessageTypeData
    {
       public int Type;
       public int Pact;
    }
}
