/*
 * Score categories: fleet strength, empire size, science and economy.
 */
namespace LostEmpire.GameLogic
{
    enum Score
    {
        FleetStrength,
        EmpireSize,
        Science,
        Economy
    }
}
