/*
 * Declares an empty serializable class whose only member is a public parameterless constructor.
 */
using System;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable()]
    class Fleets_MaxFleets
    {
        public Fleets_MaxFleets()
        {
        }
    }
}
