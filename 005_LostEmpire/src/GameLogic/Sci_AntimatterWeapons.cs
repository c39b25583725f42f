/*
 * Antimatter weapons, from AntimatterAutocannon 0 to AntimatterCannon 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_AntimatterWeapons
    {
        AntimatterAutocannon,
        AnitmatterBlaster,
        AntimatterBeam,
        AntimatterCannon,
    }

}
