/*
 * Parameterless delegate that serves as the type of the EquipCountChanged event on IEquipArea.
 */
namespace LostEmpire.GameLogic
{
    delegate void EquipCountChanged();
}
