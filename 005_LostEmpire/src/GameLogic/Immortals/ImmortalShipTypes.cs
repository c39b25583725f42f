/*
 * Immortal ship kinds, from Defender 0 to Missile 6.
 */
namespace LostEmpire.GameLogic.Immortals
{
    enum ImmortalShipTypes
    {
        Defender,
        Orbital,
        Electronic,
        Laser,
        Plasma,
        AntiMatter,
        Missile,
        
    }
}
