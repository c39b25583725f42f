/*
 * Declares three static operations that take a player and a goal; all three bodies are empty, so
 * calling them has no effect.
 */
using LostEmpire.GameLogic;
using LostEmpire.AI.Goals;

namespace LostEmpire.AI
{
    class LeadersAI
    {

        public static void AssignLeader(Player player, Goal goal)
        {
        }

        public static void FreeLeader(Player player, Goal goal)
        {
        }

        public static void EducateLeader(Player player, Goal goal)
        {
        }
    }
}
