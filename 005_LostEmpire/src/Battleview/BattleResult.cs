/*
 * Outcome of a battle: defenders won, attackers won, a draw, or a captured planet.
 */
namespace LostEmpire.Battleview
{
    enum BattleResult
    {
        DefendersWon,
        AttackersWon,
        Draw,
        CapturedPlanet,
    }
}
