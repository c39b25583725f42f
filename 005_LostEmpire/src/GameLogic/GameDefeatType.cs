/*
 * Ways a game can be lost; this includes CapitalDefeat, which GameVictoryType does not have.
 */
namespace LostEmpire.GameLogic
{
    enum GameDefeatType
    {
        Domination,
        Elimination,
        Economy,
        Research,
        TimeLimit,
        CapitalDefeat
    }
}
