/*
 * Victory conditions; unlike GameVictoryType, this has a single Transcendence entry plus
 * CapitalDefeat.
 */
namespace LostEmpire.GameLogic
{
    public enum VictoryCondition
    {
        Transcendence,
        Domination,
        Elimination,
        Economy,
        Research,
        CapitalDefeat,
        TimeLimit
    }
}
