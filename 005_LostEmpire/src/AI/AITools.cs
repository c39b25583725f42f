/*
 * Adds up food, mineral and credit production over every system owned by every active player into
 * one shared static total. The summing method adds onto whatever the total already holds and does
 * not reset it first.
 */
namespace LostEmpire.AI
{
    using LostEmpire.GameLogic;

    class AITools
    {
        /// <summary>
        /// Starts at -1. Example: one system producing 5, 3 and 2 leaves 9 after the first call and
        /// 19 after a second.
        /// </summary>
        static int collectiveResources = -1;
        public static int CollectiveResources
        {
            get { return AITools.collectiveResources; }
            set { AITools.collectiveResources = value; }
        }

        public static void CalcGalaxyResources()
        {
            foreach (Player player in modInitiate.ActivePlayers.Values)
            {
                foreach (PlanetarySystem system in player.OwnedSystems.Values)
                {
                    AITools.collectiveResources = collectiveResources + system.FoodProduction + system.MineralProduction + system.CreditsProduction;
                }
            }
        }
    }
}
