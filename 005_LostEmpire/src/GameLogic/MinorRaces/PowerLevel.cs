/*
 * Five strength grades ordered from Weaker 0 to Stronger 4, so numeric comparison follows
 * strength.
 */
namespace LostEmpire.GameLogic.MinorRaces
{
    enum PowerLevel
    {
        Weaker,
        Weak,
        Average,
        Strong,
        Stronger
    }
}
