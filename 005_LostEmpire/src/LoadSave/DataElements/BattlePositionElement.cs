/*
 * Holds a battle position as three integers that XmlSerializer writes as XML attributes. Reading
 * from a battle position copies only the given space number into ID.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class BattlePositionElement
    {
        [XmlAttribute]
        public int X;

        [XmlAttribute]
        public int Y;

        [XmlAttribute]
        public int ID;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when reading.
        /// </summary>
        public BattlePositionElement()
        {
        }

        public void ReadFromBattlePosition(int space)
        {
            this.ID = space;
        }

        public void WriteToBattlePosition()
        {
        }

    }

}
