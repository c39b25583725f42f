/*
 * Ship classes that can be donated; they use the same names and order as the first six
 * HullClasses.
 */
namespace LostEmpire.GameLogic.Missions
{
    enum ShipDonationTypes
    {
        Scout,
        Patrol,
        Frigate,
        Destroyer,
        Cruiser,
        Battleship
    }
}
