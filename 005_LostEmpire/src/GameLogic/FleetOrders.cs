/*
 * Fleet orders, implicitly numbered from MoveTo 0 to Repair 8.
 */
namespace LostEmpire.GameLogic
{
    enum FleetOrders
    {
        MoveTo,
        Explore,
        Eliminate,
        Patrol,
        Invade,
        OrbitalBombardment,
        Intercept,
        Colonize,
        Repair
    }
}
