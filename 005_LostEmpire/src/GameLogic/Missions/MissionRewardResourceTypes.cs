/*
 * Reward kinds: four resources at 0 to 3, then the ship rewards Scout 4, Frigate 5, Destroyer 6
 * and Battleship 7.
 */
namespace LostEmpire.GameLogic.Missions
{
    public enum MissionRewardResourceTypes
    {
        Food,
        Mineral,
        Credits,
        SciencePoints,
        Scout,
        Frigate,
        Destroyer,
        Battleship,
    }
}
