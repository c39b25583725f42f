/*
 * Shield techs, from EnergyDeflection 0 to ShockwaveHarmonics 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_ShieldTechs
    {
        EnergyDeflection,
        MatterConversion,
        HeatDissipation,
        ShockwaveHarmonics
    }
}
