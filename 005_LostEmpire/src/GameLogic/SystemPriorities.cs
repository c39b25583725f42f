/*
 * Priority levels with explicit values 0, 50, 100 and 150 instead of ordinals.
 */
namespace LostEmpire.GameLogic
{
    enum SystemPriorities
    {
        None = 0,
        Low = 50,
        Normal = 100,
        High = 150
    }
}
