/*
 * Energy weapons, from ParticleAutocannon 0 to IonCannon 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_EnergyWeapons
    {
        ParticleAutocannon,
        LaserBlaster,
        PhotonBeam,
        IonCannon,
    }

}
