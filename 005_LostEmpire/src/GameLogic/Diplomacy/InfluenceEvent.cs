/*
 * Holds one diplomatic influence attempt: the acting and targeted players set at construction,
 * plus an action and two untyped negotiation objects assigned later.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    class InfluenceEvent
    {
        public Player user;

        public Player target;

        public InfluenceAction action;

        public object negotiationObjectTop;

        public object negotiationObjectBottom;

        public InfluenceEvent(Player user, Player target)
        {
            this.user = user;
            this.target = target;
        }
    }
}
