/*
 * Picks science rewards for missions from tables of weights, with one list of tables for Enais and
 * another for Bythos. Each table maps every science area to a weight and is chosen by a 1-based
 * number. ChooseRandomScienceAreaFromProbs draws one area from a table. ChooseRandomValidScience
 * picks one unlocked science of a player in an area, and GetScienceFromAllAreasWithProb combines
 * the two for every area whose weight is positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.GameLogic.Missions
{
    class ScienceProbs
    {
        private List<Dictionary<Sci_Areas, int>> enaisScienceProbs;
        private List<Dictionary<Sci_Areas, int>> bythosScienceProbs;

        public ScienceProbs(List<Dictionary<Sci_Areas, int>> enaisScienceProbs, List<Dictionary<Sci_Areas, int>> bythosScienceProbs)
        {
            this.enaisScienceProbs = enaisScienceProbs;
            this.bythosScienceProbs = bythosScienceProbs;
        }

        /// <summary>
        /// probsNo is 1-based, so 1 reads the first table, and any quest giver other than Enais
        /// uses the Bythos list. The draw walks the areas in enum order against a running total:
        /// with weights 30, 0, 70, a draw of 30 gives the first area and 31 gives the third. A
        /// zero-weight area is passed over on a draw of 0. If the draw is above the sum of all
        /// weights, AntimatterWeapons is returned. Every enum value needs a key in the table, or
        /// the lookup throws.
        /// </summary>
        public Sci_Areas ChooseRandomScienceAreaFromProbs(QuestGiver questGiver, int probsNo)
        {
            Dictionary<Sci_Areas, int> scienceProbs;
            if (questGiver == QuestGiver.Enais)
            {
                scienceProbs = enaisScienceProbs[probsNo - 1];
            }
            else
            {
                scienceProbs = bythosScienceProbs[probsNo - 1];
            }

            Sci_Areas chosenSciArea = Sci_Areas.AntimatterWeapons;
            int nmbr = modInitiate.Random.Next(0, 101);
            int value = 0;

            foreach (Sci_Areas sciArea in Enum.GetValues(typeof(Sci_Areas)))
            {
                if (nmbr <= value + scienceProbs[sciArea])
                {
                    if (nmbr != 0 || scienceProbs[sciArea] > 0)
                    {
                        chosenSciArea = sciArea;
                        break;
                    }
                }
                value += scienceProbs[sciArea];
            }

            return chosenSciArea;
        }

        /// <summary>
        /// Returns null when the player has no unlocked science in the area.
        /// </summary>
        public IScience ChooseRandomValidScience(Player player, Sci_Areas sciArea)
        {
            List<IScience> sciences = player.GetAllUnlockedSciences(sciArea);
            IScience sci = null;
            if (sciences.Count > 0)
            {
                sci = sciences[modInitiate.Random.Next(0, sciences.Count)];
            }
            return sci;
        }

        /// <summary>
        /// Entries follow enum order, one for each area with a weight above zero, and may be null.
        /// </summary>
        public List<IScience> GetScienceFromAllAreasWithProb(Player player, QuestGiver questGiver, int probsNo)
        {
            Dictionary<Sci_Areas, int> scienceProbs;
            if (questGiver == QuestGiver.Enais)
            {
                scienceProbs = enaisScienceProbs[probsNo - 1];
            }
            else
            {
                scienceProbs = bythosScienceProbs[probsNo - 1];
            }

            List<IScience> sciencesAreas = new List<IScience>();
            foreach (Sci_Areas area in Enum.GetValues(typeof(Sci_Areas)))
            {
                if (scienceProbs[area] > 0)
                {
                    sciencesAreas.Add(ChooseRandomValidScience(player, area));
                }
            }
            return sciencesAreas;
        }
    }
}
