/*
 * Positions a leader can hold, eleven in all, from Farmer 0 to Education 10.
 */
namespace LostEmpire.GameLogic
{
    enum LeaderPositions
    {
        Farmer,
        Miner,
        Scienctist,
        Engineer,
        Admiral,
        General,
        Trader,
        Doctor,
        Diplomat,
        Spy,
        Education
    }
}
