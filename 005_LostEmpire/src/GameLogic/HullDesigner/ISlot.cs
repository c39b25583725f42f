/*
 * Equipment slot: whether it is empty, its equipment ID and value, and a setter for the amount
 * that reports an AddEquipAnswers result.
 */
namespace LostEmpire.GameLogic.HullDesigner
{
    interface ISlot
    {
        bool Empty { get;}
        int EquipmentID {get;}
        int Value{get;}
        LostEmpire.GameLogic.HullDesigner.AddEquipAnswers SetEquipmentAmount(int equipmentID, int amount);       
        
    }
}
