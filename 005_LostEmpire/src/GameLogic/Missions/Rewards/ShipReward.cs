/*
 * Mission reward that grants ships of one hull class, derived from the reward template's type at
 * construction. GiveReward builds a new fleet at the player's capital and fills it with copies of
 * an Enais or Bythos design. Description fills a localised text template with the amount and the
 * capital's name.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions.Templates;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Rewards
{
    class ShipReward : MissionReward
    {
        public HullClasses HullClass;

        public ShipReward(RewardTemplate template, Player player, QuestGiver questGiver)
            : base(template, player, questGiver)
        {
            HullClass = GetHullClassFromRewardType(template.type);
        }

        /// <summary>
        /// Maps ship reward types to hull classes; any other reward type falls back to Scout.
        /// </summary>
        protected HullClasses GetHullClassFromRewardType(MissionRewardResourceTypes rewardType)
        {
            switch (rewardType)
            {
                case MissionRewardResourceTypes.Scout: return HullClasses.Scout;
                case MissionRewardResourceTypes.Destroyer: return HullClasses.Destroyer;
                case MissionRewardResourceTypes.Battleship: return HullClasses.Battleship;
                case MissionRewardResourceTypes.Frigate: return HullClasses.Frigate;
                default: return HullClasses.Scout;
            }
        }

        public override void GiveReward()
        {
            HullDesign design;
            // Only an Enais giver selects Enais designs; every other giver gets Bythos designs.
            if (questGiver == QuestGiver.Enais)
            {
                design = ImmortalShips.GetEnaisDesign(Player, this.HullClass);
            }
            else
            {
                design = ImmortalShips.GetBythosDesign(Player, this.HullClass);
            }

            Fleet fleet = Fleet.CreateFleet(Player.Index);
            if (questGiver == QuestGiver.Enais)
            {
                // The name uses the giver's counter before it is incremented below. For example,
                // an Enais Destroyer reward with the counter at 2 is named "Enais
                // DestroyerFleet2".
                fleet.Name = "Enais " + this.HullClass.ToString() + "Fleet" + RewardLevel.numberOfFleetsGivenByEnais;
            }
            else
            {
                fleet.Name = "Bythos " + this.HullClass.ToString() + "Fleet" + RewardLevel.numberOfFleetsGivenByBythos;
            }
            fleet.Position = Player.Capital.GetNewFleetPosition();
            // Each ship gets its own clone of the design. An amount of zero leaves the fleet
            // empty.
            for (int a = 0; a < this.amount; a++)
            {
                HullDesign targetDesign = design.Clone();
                Ship ship = new Ship(targetDesign, Player.Index);
                fleet.AddShip(ship);
            }
            if (questGiver == QuestGiver.Enais)
            {
                RewardLevel.numberOfFleetsGivenByEnais++;
            }
            else
            {
                RewardLevel.numberOfFleetsGivenByBythos++;
            }
        }

        public override string Description()
        {
            // Reloads the reward language sheet on every call and picks the text whose key is the
            // hull class name.
            Dictionary<string, SheetSectionLanguage> sections = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_Rewards"], GameData.Language);
            SheetSectionLanguage textSection = sections["RewardItemsText"];

            string text = "";
            text = textSection.LanguageList[HullClass.ToString()];

            // Parts starting with '*' are placeholders: "*amount" becomes the amount,
            // "*SystemName" becomes the capital's name, and other starred parts are dropped. For
            // example, "You receive ", "*amount", " ships" with amount 3 gives "You receive 3
            // ships".
            List<string> parts = ExtractBody(text);
            text = "";
            foreach (string part in parts)
            {
                if (part.StartsWith("*"))
                {
                    if (part == "*amount")
                    {
                        text += amount;
                    }
                    else if (part == "*SystemName")
                    {
                        text += Player.Capital.Name;
                    }
                }
                else
                {
                    text += part;
                }
            }

            return text;
        }
    }
}
