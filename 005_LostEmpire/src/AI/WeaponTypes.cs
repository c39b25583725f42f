/*
 * Weapon families; Count has the value 5, the number of entries before it, and None follows at 6.
 */
namespace LostEmpire.AI
{
    enum WeaponTypes
    {
        Energy,
        Plasma,
        Antimatter,
        Missile,
        Planetary,
        Count,
        None
    }
}
