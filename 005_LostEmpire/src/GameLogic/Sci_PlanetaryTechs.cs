/*
 * A single planetary tech, SuperCooledCoils, so 0 is its only value.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_PlanetaryTechs
    {
        SuperCooledCoils
    }

}
