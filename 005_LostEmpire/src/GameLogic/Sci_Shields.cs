/*
 * Shield types, from EnergyShield 0 to ReactiveShield 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_Shields
    {
        EnergyShield,
        MagneticShield,
        HeatShield,
        ReactiveShield
    }
}
