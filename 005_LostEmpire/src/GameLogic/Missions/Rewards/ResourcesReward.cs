/*
 * Grants a mission reward of one resource kind by adding its amount to the player's matching
 * stock, and builds the reward's display text from a localized template. Both methods read the
 * resource type and amount held by the base reward.
 */
using System;
using System.Collections.Generic;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Rewards
{
    class ResourcesReward : MissionReward
    {
        public ResourcesReward(RewardTemplate template, Player player, QuestGiver questGiver)
            : base(template, player, questGiver)
        {
        }

        public override void GiveReward()
        {
            // Only Food, Credits and Mineral change a stock; any other type leaves the player
            // unchanged.
            if (rewardResourceType == MissionRewardResourceTypes.Food)
            {
                Player.FoodStock = Player.FoodStock + amount;
            }
            else if (rewardResourceType == MissionRewardResourceTypes.Credits)
            {
                Player.CreditsStock = Player.CreditsStock + amount;
            }
            else if (rewardResourceType == MissionRewardResourceTypes.Mineral)
            {
                Player.MineralStock = Player.MineralStock + amount;
            }
        }
        public override string Description()
        {
            var allSections = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_Rewards"], GameData.Language);
            SheetSectionLanguage section = allSections["RewardItemsText"];
            string messageTemplate = "";

            // The template is keyed by the resource type's enum name, so each rewardable type
            // needs an entry in this section.
            messageTemplate = section.LanguageList[rewardResourceType.ToString()];
            List<string> msg = ExtractBody(messageTemplate);
            messageTemplate = "";
            foreach (var word in msg)
            {
                // Starred parts are placeholders: "*amount" becomes the number, e.g. 50, and any
                // other starred part is dropped.
                if (word.StartsWith("*"))
                {
                    if (word == "*amount")
                    {
                        messageTemplate = messageTemplate + (amount);
                    }
                }
                else
                {
                    messageTemplate = messageTemplate + word;
                }
            }
            return (messageTemplate);
        }
    }
}
