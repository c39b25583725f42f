/*
 * Fortress protection state: none, a nearby fortress, or being a fortress.
 */
namespace LostEmpire.GameLogic
{
    enum ProtectionBonus
    {
        None,
        NearbyFortress,
        IsFortress
    }
}
