/*
 * Builds reward levels from a spreadsheet section and hands them out. Load makes one
 * RewardTemplate, with a min and a max, for each MissionRewardResourceTypes name whose "valid"
 * cell is "1". GiveRewards then draws rewardsAmount templates at random and wraps each one as a
 * research, resource or ship reward according to its type. Only after all rewards are built does
 * it call GiveReward on each in turn, and then it returns the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions
{
    class RewardLevel
    {
        public static uint numberOfFleetsGivenByEnais;
        public static uint numberOfFleetsGivenByBythos;
        
        /// <summary>
        /// Number of random draws GiveRewards makes, not the number of distinct templates.
        /// </summary>
        uint rewardsAmount;
        /// <summary>
        /// Passed on only to ResearchReward, for science templates.
        /// </summary>
        private ScienceProbs scienceProbs;
        List<RewardTemplate> rewardTemplates;

        public RewardLevel(uint rewardsAmount, List<RewardTemplate> rewardTemplates, ScienceProbs scienceProbs)
        {
            this.rewardsAmount = rewardsAmount;
            this.rewardTemplates = rewardTemplates;
            this.scienceProbs = scienceProbs;
        } // RewardLevel(uint, List<RewardTemplate>)
        /// <summary>
        /// amount is stored as given; only the template list is read from the sheet.
        /// </summary>
        public static RewardLevel Load(SheetSection rewardLevelSection, uint amount, ScienceProbs scienceProbs)
        {
            List<RewardTemplate> templates = new List<RewardTemplate>();

            uint rewardsAmount = amount;
                        
            // templates
            string[] rewardResTypesStrings = Enum.GetNames(typeof(MissionRewardResourceTypes));
            foreach (string rrts in rewardResTypesStrings)
            {                              
                // Only the exact string "1" enables a type. Names come in Enum.GetNames order, so
                // the template list follows the enum's value order.
                if (rewardLevelSection["valid", rrts] == "1")
                {
                    MissionRewardResourceTypes type = (MissionRewardResourceTypes)Enum.Parse(typeof(MissionRewardResourceTypes), rrts);
                    uint min;
                    // The TryParse result is ignored, so an empty or non-numeric cell leaves min
                    // (and max below) at 0 instead of throwing.
                    uint.TryParse(rewardLevelSection["min", rrts], out min);
                    uint max;
                    uint.TryParse(rewardLevelSection["max", rrts], out max);
                    templates.Add(new RewardTemplate(type, min, max));
                }
            } // foreach (string rrts in rewardResTypesStrings)

            return new RewardLevel(rewardsAmount, templates, scienceProbs);
        } // Laod(SheetSection)

        /// <summary>
        /// List of resource reward templates
        /// </summary>
        public List<RewardTemplate> RewardTemplates
        {
            get { return rewardTemplates; }
        }

        /// <summary>
        /// Returns the winning player the awards according to this reward level.
        /// </summary>
        public List<LostEmpire.GameLogic.Missions.Rewards.MissionReward> GiveRewards(Player player, QuestGiver questGiver)
        {
            // Rewards
            List<LostEmpire.GameLogic.Missions.Rewards.MissionReward> rewards = new List<LostEmpire.GameLogic.Missions.Rewards.MissionReward>();
            for (int r = 0; r < rewardsAmount; r++)
            {
                // Draws with replacement, so one template can be picked several times. With an
                // empty template list, Next(0, 0) returns 0 and the indexer throws
                // ArgumentOutOfRangeException whenever rewardsAmount is above 0.
                RewardTemplate template = rewardTemplates[modInitiate.Random.Next(0, rewardTemplates.Count)];

                // RTYPE_SCIENCE
                if (template.type == MissionRewardResourceTypes.SciencePoints)
                {
                    rewards.Add(new LostEmpire.GameLogic.Missions.Rewards.ResearchReward(template, player, questGiver, scienceProbs));
                }
                // RTYPE_POOL
                else if (template.type == MissionRewardResourceTypes.Food ||
                       template.type == MissionRewardResourceTypes.Mineral||
                       template.type == MissionRewardResourceTypes.Credits)
                {
                    rewards.Add(new LostEmpire.GameLogic.Missions.Rewards.ResourcesReward(template, player, questGiver));
                }
                // RTYPE_FLEET
                else if (template.type == MissionRewardResourceTypes.Scout ||
                         template.type == MissionRewardResourceTypes.Frigate ||
                         template.type == MissionRewardResourceTypes.Destroyer ||
                         template.type == MissionRewardResourceTypes.Battleship)
                {
                    rewards.Add(new LostEmpire.GameLogic.Missions.Rewards.ShipReward(template, player, questGiver));
                }
            } // for (int r = 0; r < rewardsAmount; r++)

            //
            // Give rewards!
            //
            
            foreach (LostEmpire.GameLogic.Missions.Rewards.MissionReward reward in rewards)
            {
                // Rewards are applied only after every one has been built, in the order they were
                // drawn.
                reward.GiveReward();
            } // foreach(MissionReward reward in rewards)

            return rewards;
        } // GiveRewards()

    } // class RewardLevel
}
