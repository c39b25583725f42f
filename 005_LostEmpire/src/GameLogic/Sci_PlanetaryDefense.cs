/*
 * Planetary defense sciences: seven members from NanoWeaponry 0 to ZeroPointEnergy 6.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_PlanetaryDefense
    {
        NanoWeaponry,
        Compositeplastics,
        Barracks,
        PlanetaryMissiles,
        PlanetaryShield,
        AdvancedWarheads,
        ZeroPointEnergy,        
    }

}
