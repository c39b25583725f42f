/*
 * Effects of electronics, given as increase and decrease pairs plus DisableWeapon and
 * ParalyzeTarget.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_ElectronicsEffectType
    {
        IncreaseChanceToHit,
        DecreaseChanceToHit,
        DisableWeapon,
        IncreaseWeaponRange,
        DecreaseWeaponRange,
        IncreasePenalty,
        DecreasePenalty,
        ParalyzeTarget
    }

}
