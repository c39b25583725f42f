/*
 * Antimatter techs, from AntimatterPenetration 0 to ContainmentFieldEffeciency 2.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_AntimatterTechs
    {
        AntimatterPenetration,
        AntimatterStabilizor,
        ContainmentFieldEffeciency
    }

}
