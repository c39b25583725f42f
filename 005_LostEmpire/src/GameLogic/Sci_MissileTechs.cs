/*
 * Missile techs, from ShapedCharges 0 to HighPressureCombustion 2.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_MissileTechs
    {
        ShapedCharges,
        BiomechanicalGuidance,
        HighPressureCombustion,
    }

}
