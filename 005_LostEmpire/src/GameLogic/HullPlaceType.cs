/*
 * Kinds of place on a hull; Undefined is last at 9, so the default value is PointDefense.
 */
namespace LostEmpire.GameLogic
{
    enum HullPlaceType
    {
        PointDefense,
        SmallWeapon,
        MediumWeapon,
        LargeWeapon,
        Engine,
        HullSize,
        HullArmor,
        Electronics,
        Equipment,
        Undefined
    }
    
}
