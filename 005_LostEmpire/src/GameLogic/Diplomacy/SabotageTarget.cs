/*
 * Sabotage targets, with the same five names in the same order as SystemImprovements, so their
 * ordinals match.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum SabotageTarget
    {
        Farms,
        Mines,
        SpaceYards,
        TradePorts,
        Biospheres
    }
}
