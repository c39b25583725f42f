/*
 * Energy techs, from EnergyPenetration 0 to EnchancedPowerCoils 2.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_EnergyTechs
    {
        EnergyPenetration,
        FocusedEnergy,
        EnchancedPowerCoils
    }

}
