/*
 * Missile weapons, from SharkRocket 0 to DevastatorTorpedo 5.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_MissileWeapons
    {
        SharkRocket,
        HunterRocket,
        HavocHeavyMissile,
        PenetratorHeavyMissile,
        EliminatorTorpedo,
        DevastatorTorpedo
    }

}
