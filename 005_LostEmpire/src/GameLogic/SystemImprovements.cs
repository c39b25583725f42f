/*
 * System improvements, with the same five names in the same order as SabotageTarget.
 */
namespace LostEmpire.GameLogic
{
    enum SystemImprovements
    {
        Farms,
        Mines,
        SpaceYards,
        TradePorts,
        Biospheres

    }
}
