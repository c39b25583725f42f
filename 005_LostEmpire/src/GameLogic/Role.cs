/*
 * Ship roles; the first nine names match Behavior, but Custom is 9 here and 11 there.
 */
namespace LostEmpire.GameLogic
{
    public enum Role
    {
        Hunter,
        Wolf,
        Surgeon,
        Sniper,
        Guardian,
        EWForward,
        EWDefensive,
        Starbase,
        Unarmed,
        Custom
    }
}
