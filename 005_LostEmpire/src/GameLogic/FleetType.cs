/*
 * Fleet categories, implicitly numbered from Explore 0 to Invasion 5.
 */
namespace LostEmpire.GameLogic
{
    enum FleetType
    {
        Explore,
        Colonize,
        Defend,
        PlanetDefence,
        Attack,
        Invasion,
    }
}
