/*
 * Battle behaviors; the first nine names match Role, but Fighter and Bomber push Custom to 11
 * here, against 9 in Role.
 */
namespace LostEmpire.Battleview.Behaviors
{
    public enum Behavior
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
        Fighter,
        Bomber,
        Custom
    }
}
