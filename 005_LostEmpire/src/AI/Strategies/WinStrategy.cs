/*
 * Picks a victory plan for one AI player from its standing in the victory scores.
 * StrategyCalculator finds the owner's entry among the sorted scores and first picks the strategy
 * whose percentage is strictly the lowest. Once any of the three percentages exceeds 40, it
 * replaces that pick: it takes the category that leads both others by more than 25 points if that
 * category's victory condition is enabled, and Elimination otherwise.
 */
namespace LostEmpire.AI.Strategies
{
    using LostEmpire.GameLogic;

    class WinStrategy : IStrategy
    {
        public enum Strategies
        {
            None = 0,
            Domnation = 1,
            Science = 2,
            Elimination = 3,
            Economic = 4
        };

        private Strategies strategy;

        /// <summary>
        /// Index into modInitiate.players, used to find this player's score entry.
        /// </summary>
        private int OwnerID = -1;

        public WinStrategy(int id)
        {
            this.OwnerID = id;
            this.strategy = Strategies.None;
        }

        public Strategies Strategy
        {
            get { return strategy; }
            set { strategy = value; }
        }

        public void StrategyCalculator()
        {
            foreach (PlayerScore sp in modInitiate.VictoryConditionManager.GetSortedPlayerScores())
            {
                if (sp.player == modInitiate.players[this.OwnerID])
                {
                    // Example: domination 10, economic 30, science 20 gives Domnation; a tie for
                    // the lowest value, such as 10, 10, 30, matches no branch and leaves None.
                    if (sp.dominationPercent < sp.econimicPercent && sp.dominationPercent < sp.scientificPercent)
                    {
                        this.strategy = Strategies.Domnation;
                    }
                    else if (sp.econimicPercent < sp.dominationPercent && sp.econimicPercent < sp.scientificPercent)
                    {
                        this.strategy = Strategies.Economic;
                    }
                    else if (sp.scientificPercent < sp.dominationPercent && sp.scientificPercent < sp.econimicPercent)
                    {
                        this.strategy = Strategies.Science;
                    }
                    else
                    {
                        this.strategy = Strategies.None;
                    }

                    // When all three are at most 40 the lowest-value pick stands; 41, 10, 10 goes
                    // on to the lead checks below.
                    if (sp.dominationPercent <= 40 && sp.econimicPercent <= 40 && sp.scientificPercent <= 40)
                    {
                        return;
                    }

                    // Example: economic 70, domination 30, science 40 leads by 40 and 30, so
                    // Economic is chosen if the Economy condition is on; with it off, the other
                    // checks fail and Elimination is chosen.
                    if (sp.econimicPercent - sp.dominationPercent > 25 && sp.econimicPercent - sp.scientificPercent > 25 && modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Economy])
                    {
                        ////    Economy
                        this.strategy = Strategies.Economic;
                    }
                    else if (sp.scientificPercent - sp.dominationPercent > 25 && sp.scientificPercent - sp.econimicPercent > 25 && modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Research])
                    {
                        ////    Science
                        this.strategy = Strategies.Science;
                    }
                    else if (sp.dominationPercent - sp.econimicPercent > 25 && sp.dominationPercent - sp.scientificPercent > 25 && (modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Domination] || modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Elimination]))
                    {
                        ////    Domnation
                        this.strategy = Strategies.Domnation;
                    }
                    else
                    {
                        // Reached whenever no category leads by more than 25 with its condition
                        // enabled, including near ties such as 45, 45, 10.
                        this.strategy = Strategies.Elimination;
                    }

                    // Stops after the owner's entry; if the owner has no entry, the strategy is
                    // left unchanged.
                    break;
                }
            }
        }
    }
}
