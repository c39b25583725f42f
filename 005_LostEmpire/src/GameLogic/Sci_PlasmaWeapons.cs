/*
 * Plasma weapons, from PlasmaAutocannon 0 to FusionCannon 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_PlasmaWeapons
    {
        PlasmaAutocannon,
        PlasmaBlaster,
        PlasmaBeam,
        FusionCannon
    }

}
