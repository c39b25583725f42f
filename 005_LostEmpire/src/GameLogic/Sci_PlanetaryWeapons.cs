/*
 * Planetary weapons, from ParticleBeam 0 to UltraBeam 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_PlanetaryWeapons
    {
        ParticleBeam,
        MassDrivers,
        ElectroMagneticRay,
        UltraBeam
    }

}
