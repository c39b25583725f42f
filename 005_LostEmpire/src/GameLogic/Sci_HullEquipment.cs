/*
 * Hull equipment sciences, from HullSize 0 to CombatDrive 6.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_HullEquipment
    {
        HullSize,
        ReactiveArmor,
        ColonizationModule,
        FighterBays,
        BomberBays,
        MarineAssaultModule,
        CombatDrive
    }

}
