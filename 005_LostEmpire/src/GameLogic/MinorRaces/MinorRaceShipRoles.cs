/*
 * Roles of minor race ships, from Attacker 0 to Artillery 5.
 */
namespace LostEmpire.GameLogic.MinorRaces
{
    enum MinorRaceShipRoles
    {
        Attacker,
        Defender,
        Carrier,
        EWAttack,
        EWDefense,
        Artillery
    }
    
}
