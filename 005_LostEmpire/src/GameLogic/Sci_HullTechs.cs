/*
 * Hull techs, from HullGuardians 0 to Cloaking 3.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_HullTechs
    {
        HullGuardians,
        PlaugeContainers,
        LivingShips,
        Cloaking,
    }

}
