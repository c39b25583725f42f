/*
 * Computes one player's leader-derived numbers: bonuses and counts per position, the influence
 * their diplomats and spies produce against an opponent, and how many leaders the player may hold.
 * Every method walks the owner's Leaders collection again on each call and reads each leader's
 * JobSkill, so results follow position, target and stat changes at once without any cached state.
 */
using System;

namespace LostEmpire.GameLogic
    {
    class Administration
        {
        private Player owner;

        public Administration(Player owner)
            {
            this.owner = owner;
            }

        /// <summary>
        /// Sums the JobSkill of leaders in the position and returns it as a multiplier of 1 plus
        /// that sum, capped at 1.99; with no such leaders it is 1. Example: skills 0.3 and 0.5 give
        /// 1.8, skills 0.6 and 0.6 give 1.99.
        /// </summary>
        public float LeaderBonus(LeaderPositions position)
            {
            float mod = 0;

            foreach (Leader leader in owner.Leaders.Values)
                if (leader.Position == position)
                    mod += leader.JobSkill;
            
            return Math.Min(1.99f, 1 + mod);
            }

        /// <summary>
        /// Same sum as LeaderBonus but without the base 1 and capped at 1, so no matching leaders
        /// gives 0.
        /// </summary>
        public float LeaderBonusFlat(LeaderPositions position)
            {
            float mod = 0;

            foreach (Leader leader in owner.Leaders.Values)
                if (leader.Position == position)
                    mod += leader.JobSkill;

            return Math.Min(1f, mod);
            }

        public int LeaderCount(LeaderPositions position)
            {
            int count = 0;

            foreach (Leader leader in owner.Leaders.Values)
                if (leader.Position == position)
                    count++;

            return count;
            }

        //how much influence the player could gain when assigning all leaders as spies or diplomats
        public float InfluenceGain(Player opponent)
            {
            return InfluenceGainDiplomats(opponent) + InfluenceGainSpies(opponent);
            }
        //How much influence one single character delivers
        public float InfluenceGain(Leader leader, bool targetet)
            {
            // Targeted diplomats yield 25 times skill, untargeted ones 7 times, any other position
            // 12 times, truncated with a floor of 1. Example: skill 0.5 gives 12, 3 and 6; skill
            // 0.01 gives 1 in each case.
            if (leader.position == LeaderPositions.Diplomat)
                {
            if (targetet)
                return Math.Max(1, (int)(leader.JobSkill * 25f));
            else
                return Math.Max(1, (int)(leader.JobSkill * 7f));
                }
            else
                return Math.Max(1, (int)(leader.JobSkill * 12f));
            }

        //how much influence the diplomats generate
        public float InfluenceGainDiplomats(Player opponent)
            {
            int influence = 0;

            foreach (Leader leader in owner.Leaders.Values)
                if (leader.Position == LeaderPositions.Diplomat)
                    {
                    if (leader.Target == opponent)
                        influence += (int)InfluenceGain(leader, true);
                    else
                        influence += (int)InfluenceGain(leader, false);
                    }

            return influence;
            }

        // how much influence the spys generate
        public float InfluenceGainSpies(Player opponent)
            {
            int influence = 0;

            // Spies count only when aimed at this opponent, and they take the 12-times branch of
            // the per-leader InfluenceGain.
            foreach (Leader leader in owner.Leaders.Values)
                if (leader.Position == LeaderPositions.Spy && leader.Target == opponent)
                    influence += (int)InfluenceGain(leader, true);

            return influence;
            }

        //only used by the AI
        public float InfluenceGain(int opponent)
            {
            return InfluenceGain(modInitiate.players[opponent]);
            }

        public int MaxLeaders
            {
            get 
                {
                // Three base leaders plus Bureaucracy level over five, capped at four and
                // truncated: level 12 adds 2 for 5 leaders, level 30 hits the cap for 7; a
                // Buerocratic race adds its Data1 on top.
                int leads = 3 + (int)Math.Min(4f, owner.SciLeaders[Sci_Leaders.Bureaucracy].Level / 5f);
                if (owner.RaceDescription.RaceBonuses[RaceSpecials.Buerocratic] != null)
                    leads += (int)owner.RaceDescription.RaceBonuses[RaceSpecials.Buerocratic].Data1;
                return leads;
                }
            }
        }
    }
