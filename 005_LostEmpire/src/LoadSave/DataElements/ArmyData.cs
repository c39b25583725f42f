/*
 * Serializable save record of an army's size, owner and position.
 */
using System;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class ArmyData
    {
        public int ArmySize;
        public int OwnerID;

        public int positionID;
        public int positionType;
    }
}
