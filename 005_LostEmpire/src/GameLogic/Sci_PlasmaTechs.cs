/*
 * Plasma techs, from SuperChargedHeaters 0 to MagneticContainment 2.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_PlasmaTechs
    {
        SuperChargedHeaters,
        PrecisionAccelarators,
        MagneticContainment
    }

}
