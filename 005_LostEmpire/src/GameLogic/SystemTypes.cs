/*
 * System specializations, from Outpost 0 to SecondCapital 8.
 */
namespace LostEmpire.GameLogic
{
    enum SystemTypes
    {
        Outpost,
        Aggriculture,
        Mining,
        Construction,
        Fortress,
        Trade,
        Metropolis,
        Capital,
        SecondCapital,
    }
}
