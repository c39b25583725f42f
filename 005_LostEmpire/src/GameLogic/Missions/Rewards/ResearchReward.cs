/*
 * Grants research points from a mission to one science, chosen by the caller or drawn at random
 * from the unlocked sciences of a weighted random area. Description fills a localized template
 * with the science name and the reward amount. GiveReward adds that amount to the science's
 * progress and raises its level each time the remaining cost of a level is covered.
 */
using ExcelLoader;
using LostEmpire.GameLogic.Science;
using System.Collections.Generic;

namespace LostEmpire.GameLogic.Missions.Rewards
{
    class ResearchReward : MissionReward
    {
        public IScience Science;

        //random Science-Area
        public ResearchReward(RewardTemplate template, Player player, QuestGiver questGiver, ScienceProbs sciProbs)
            : base(template, player, questGiver)
        {
            // Draws one science area, weighted by the probabilities ScienceProbs holds for this
            // quest giver.
            Sci_Areas randomArea = sciProbs.ChooseRandomScienceAreaFromProbs(questGiver, 1);

            List<IScience> availableSciences = Player.GetAllUnlockedSciences(randomArea);

            // Next(0, Count) gives an index from 0 to Count - 1, so each unlocked science in the
            // area is equally likely.
            Science = availableSciences[modInitiate.Random.Next(0, availableSciences.Count)];
        }

        //given Science
        public ResearchReward(RewardTemplate template, Player player, QuestGiver questGiver, IScience science)
            : base(template, player, questGiver)
        {
            Science = science;
        }
        
        public override string Description()
        {
            //load required strings
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_Rewards"], GameData.Language);
            SheetSectionLanguage langSection = langSectionsDict["RewardItemsText"];

            string rewardItemText = langSection.LanguageList["SciencePoints"];
            List<string> requiredInformation = ExtractBody(rewardItemText);

            rewardItemText = "";

            //form the reward-item-text
            foreach (string information in requiredInformation)
            {
                // Parts that start with '*' are placeholders, and one that matches neither name
                // adds nothing. For example, parts 'Gain ', '*amount' and ' points' with amount 40
                // give 'Gain 40 points'.
                if (information.StartsWith("*"))
                {
                    if (information == "*ScienceName")
                    {
                        rewardItemText += Science.Data.Name;
                    }
                    else if (information == "*amount")
                    {
                        rewardItemText += amount;
                    }
                }
                else
                {
                    rewardItemText += information;
                }
            }
            
            return rewardItemText;
        }

        public override void GiveReward()
        {
            int pointsLeft = amount;
            while (pointsLeft > 0)
            {
                // The cost is read again after every IncreaseLevel, so each level uses its own
                // cost. With amount 150, cost 100 and progress 30, the first pass spends 70 and
                // raises the level. If the next level costs 120, the remaining 80 become progress.
                if (pointsLeft >= Science.NextLevelCosts() - Science.Progress)
                {
                    pointsLeft -= Science.NextLevelCosts() - Science.Progress;
                    Science.Progress = 0;
                    Science.IncreaseLevel();
                }
                else
                {
                    Science.Progress += pointsLeft;
                    pointsLeft = 0;
                }
            }
        }
    }
}
