/*
 * The two engine techs: HighPressureStorage 0 and SyntheticFuelCatalysts 1.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_EngineTechs
    {
        HighPressureStorage,
        SyntheticFuelCatalysts
    }

}
