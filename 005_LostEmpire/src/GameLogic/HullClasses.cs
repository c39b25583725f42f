/*
 * Hull classes from Scout 0 to Starbase 7; ShipDonationTypes repeats the first six in the same
 * order.
 */
namespace LostEmpire.GameLogic
{
    public enum HullClasses
    {
        Scout,
        Patrol,
        Frigate,
        Destroyer,
        Cruiser,
        Battleship,
        Colonyship,
        Starbase
    }
}
