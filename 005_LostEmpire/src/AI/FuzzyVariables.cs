/*
 * Rates a player's standing in science, expansion, wealth and military power against a group of
 * players using fuzzy inference. Each area has a pair of methods. The dictionary overload sums the
 * player's figures and divides each sum by the largest such sum in the group, so both inputs fall
 * between 0 and 1. It then builds a fresh fuzzy module with three sets per variable and nine
 * rules, fuzzifies the two ratios and defuzzifies a score with Max_av. The two-player overload
 * scores both players against only each other and returns the difference; the only shared state is
 * a module field written by the military scoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.AI
{
    /// <summary>
    /// Holds no per-player data, so one instance can score any number of players; every call
    /// rebuilds its fuzzy module from scratch.
    /// </summary>
    class FuzzyVariables
    {
        #region FuzzyLogic

        /// <summary>
        /// Set only by GetMilitaryPower; the science, expansion and wealth methods each build a
        /// local module of the same name and leave this field as it was.
        /// </summary>
        AI.FuzzyLogic.FuzzyModule fzm;

        public FuzzyVariables()
        {

        }

        /// <summary>
        /// Returns withPlayer's science score minus player's, with both scored against just the two
        /// of them, so a positive result means withPlayer rates higher. Example: scores of 0.3 for
        /// player and 0.7 for withPlayer give 0.4.
        /// </summary>
        public float GetScienceStatus(Player player, Player withPlayer)
        {
            // Comparing a player with itself gives 0 without scoring, which also keeps the same
            // Index from being added twice below.
            if (player == withPlayer)
                return 0;

            // Keyed by Index, so two distinct players sharing an Index would make the second Add
            // throw ArgumentException.
            Dictionary<int, Player> others = new Dictionary<int, Player>(1);
            others.Add(withPlayer.Index, withPlayer);
            others.Add(player.Index, player);

            // Both players are scored against the same two-player group, so their ratios share one
            // scale and the difference is meaningful.
            float output = GetScienceStatus(player, others);
            float withOutput = GetScienceStatus(withPlayer, others);

            float status = withOutput - output;

            return status;

        }

        /// <summary>
        /// Scores player's research relative to others; player need not be in others, because the
        /// player's own totals are folded into the group maxima before dividing.
        /// </summary>
        public float GetScienceStatus(Player player, Dictionary<int, Player> others)
        {
            // Starts just above zero so output divided by maxOutput cannot divide by zero when
            // every output in the group is 0.
            float maxOutput = 0.00000000000001f;
            float output = 0;
            float maxSpent = 0;
            // Starts just above zero; since maxSpent is later raised to at least this value, spent
            // divided by maxSpent stays positive and no greater than 1.
            float spent = 0.00000000000001f;

            float temp;

            // Finds the highest total science output and the highest sum of points spent across
            // all sciences among the group members.
            foreach (Player others1 in others.Values)
            {
                temp = others1.TotalScienceOutput;
                maxOutput = Math.Max(temp, maxOutput);
                float totalCost = 0;

                foreach (IScience science in others1.AllSciences.Values)
                {
                    totalCost += science.TotalSciencePointsSpend;
                }

                maxSpent = Math.Max(totalCost, maxSpent);
            }

            // The player's own output and spending are summed the same way as the group's, so the
            // ratios compare like with like.
            output += player.TotalScienceOutput;

            foreach (IScience science in player.AllSciences.Values)
            {
                spent += science.TotalSciencePointsSpend;
            }

            // Raising the maxima by the player's own totals keeps both ratios at most 1 for
            // non-negative totals, even when player is not in others.
            maxSpent = Math.Max(spent, maxSpent);

            maxOutput = Math.Max(output, maxOutput);

            // Example: an output of 30 against a group best of 60 gives a ratio of 0.5.
            output /= maxOutput;
            spent /= maxSpent;

            AI.FuzzyLogic.FuzzyModule fzm = new AI.FuzzyLogic.FuzzyModule();
            {
                //ResearchOutput
                AI.FuzzyLogic.FuzzyVariable researchOutput = fzm.CreateFLV("ResearchOutput");
                {
                    // Every set in this class takes breakpoints between 0 and 1, the range the
                    // normalized ratios fall in.
                    AI.FuzzyLogic.FzSet low = researchOutput.AddLeftShoulderSet("ResearchOutput_Low", 0f, 0.25f, 0.5f);
                    AI.FuzzyLogic.FzSet normal = researchOutput.AddTriangularSet("ResearchOutput_Average", 0.25f, 0.5f, 0.75f);
                    AI.FuzzyLogic.FzSet high = researchOutput.AddRightShoulderSet("ResearchOutput_High", 0.5f, 0.75f, 1f);

                    //ResearchDone
                    AI.FuzzyLogic.FuzzyVariable researchDone = fzm.CreateFLV("ResearchDone");
                    {
                        AI.FuzzyLogic.FzSet spentlow = researchDone.AddLeftShoulderSet("ResearchDone_Low", 0f, 0.25f, 0.5f);
                        AI.FuzzyLogic.FzSet spentnormal = researchDone.AddTriangularSet("ResearchDone_Average", 0.25f, 0.5f, 0.75f);
                        AI.FuzzyLogic.FzSet spenthigh = researchDone.AddRightShoulderSet("ResearchDone_High", 0.5f, 0.75f, 1f);

                        //TotalResearch
                        AI.FuzzyLogic.FuzzyVariable totalResearch = fzm.CreateFLV("TotalResearch");
                        {
                            AI.FuzzyLogic.FzSet totallow = totalResearch.AddLeftShoulderSet("ResearchTotal_Low", 0f, 0.25f, 0.5f);
                            AI.FuzzyLogic.FzSet totalnormal = totalResearch.AddTriangularSet("ResearchTotal_Average", 0.25f, 0.5f, 0.75f);
                            AI.FuzzyLogic.FzSet totalhigh = totalResearch.AddRightShoulderSet("ResearchTotal_High", 0.5f, 0.75f, 1f);


                            //Rules
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(low, spentlow), totallow);
                            // Across these nine rules the outcome depends only on the ResearchDone
                            // set: low spending gives a low total, average gives average and high
                            // gives high, whatever the ResearchOutput set.
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(low, spentnormal), totalnormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(low, spenthigh), totalhigh);


                            fzm.AddRule(new AI.FuzzyLogic.FzAND(normal, spentlow), totallow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(normal, spentnormal), totalnormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(normal, spenthigh), totalhigh);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(high, spentlow), totallow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(high, spentnormal), totalnormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(high, spenthigh), totalhigh);
                            if (output == Single.NaN || spent == Single.NaN)
                                System.Console.WriteLine("test");

                            // The spent ratio goes to ResearchDone and the output ratio to
                            // ResearchOutput, the names these variables were created with above.
                            fzm.Fuzzify("ResearchDone", spent);
                            fzm.Fuzzify("ResearchOutput", output);

                            // The defuzzified TotalResearch value is returned directly as the
                            // science score.
                            float value = fzm.DeFuzzify("TotalResearch", AI.FuzzyLogic.DefuzzifyType.Max_av);

                            return value;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Same sign convention as the science comparison: a positive result means withPlayer has
        /// the higher expansion score.
        /// </summary>
        public float GetExpansionStatus(Player player, Player withPlayer)
        {
            if (player == withPlayer)
                return 0;

            Dictionary<int, Player> others = new Dictionary<int, Player>(1);
            others.Add(withPlayer.Index, withPlayer);
            others.Add(player.Index, player);

            float output = GetExpansionStatus(player, others);
            float withOutput = GetExpansionStatus(withPlayer, others);

            float status = withOutput - output;

            return status;


        }

        /// <summary>
        /// Scores expansion from two ratios: the player's colonized-system count and the total
        /// population of those systems, each over the largest such figure in the group.
        /// </summary>
        public float GetExpansionStatus(Player player, Dictionary<int, Player> others)
        {
            float play = 0;
            float playSYS = 0;
            float pop = 0;
            float playPop = 0;

            float temp;
            float temp2;
            // Records the highest system count and the highest summed population found among the
            // group members.
            foreach (Player others1 in others.Values)
            {
                temp = others1.ColonizedSystems.Count;
                play = Math.Max(temp, play);
                temp2 = 0;
                foreach (PlanetarySystem system in others1.ColonizedSystems.Values)
                {
                    temp2 += system.Population;
                }
                pop = Math.Max(temp2, pop);
            }


             // There is no tiny starting value here. If no player has any colonized system, or no
             // player has any population, that ratio is taken as 0.
             playSYS = player.ColonizedSystems.Count;

            foreach (PlanetarySystem system in player.ColonizedSystems.Values)
            {
                playPop += system.Population;
            }

            // The player's own figures raise the maxima, so each ratio is at most 1. Example: 3
            // systems against a group best of 4 gives 0.75.
            play = Math.Max(playSYS, play);
            pop = Math.Max(playPop, pop);
            playSYS = play > 0 ? playSYS / play : 0;
            playPop = pop > 0 ? playPop / pop : 0;


            AI.FuzzyLogic.FuzzyModule fzm = new AI.FuzzyLogic.FuzzyModule();
            {
                //Planets
                AI.FuzzyLogic.FuzzyVariable frPlanets = fzm.CreateFLV("Planets");
                {
                    AI.FuzzyLogic.FzSet producelow = frPlanets.AddLeftShoulderSet("Planets_Few", 0f, 0.25f, 0.5f);
                    AI.FuzzyLogic.FzSet producenormal = frPlanets.AddTriangularSet("Planets_Average", 0.25f, 0.5f, 0.75f);
                    AI.FuzzyLogic.FzSet producehigh = frPlanets.AddRightShoulderSet("Credits_Many", 0.5f, 0.75f, 1f);

                    //Population
                    AI.FuzzyLogic.FuzzyVariable frPopulation = fzm.CreateFLV("Population");
                    {
                        AI.FuzzyLogic.FzSet populationlow = frPopulation.AddLeftShoulderSet("Population_Low", 0f, 0.25f, 0.5f);
                        AI.FuzzyLogic.FzSet populationrmal = frPopulation.AddTriangularSet("Population_Average", 0.25f, 0.5f, 0.75f);
                        AI.FuzzyLogic.FzSet populationhigh = frPopulation.AddRightShoulderSet("Population_High", 0.5f, 0.75f, 1f);

                        //ExpantionScore
                        AI.FuzzyLogic.FuzzyVariable totalPole = fzm.CreateFLV("Expantion");
                        {
                            AI.FuzzyLogic.FzSet poorlow = totalPole.AddLeftShoulderSet("Expantion_Low", 0f, 0.25f, 0.5f);
                            AI.FuzzyLogic.FzSet poornormal = totalPole.AddTriangularSet("Expantion_Average", 0.25f, 0.5f, 0.75f);
                            AI.FuzzyLogic.FzSet poorhigh = totalPole.AddRightShoulderSet("Expantion_High", 0.5f, 0.75f, 1f);

                            //Rules
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationlow), poorlow);
                            // With the rule above, this table gives low when both inputs are low
                            // or one is low and the other average, average when both are average
                            // or one is low and the other high, and high when one is high and the
                            // other at least average.
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationrmal), poorlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationhigh), poornormal);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationlow), poorlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationrmal), poornormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationhigh), poorhigh);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationlow), poornormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationrmal), poorhigh);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationhigh), poorhigh);


                            // The system ratio feeds Planets and the population ratio feeds
                            // Population.
                            fzm.Fuzzify("Planets", playSYS);
                            fzm.Fuzzify("Population", playPop);

                            // The defuzzified Expantion value is returned directly as the
                            // expansion score.
                            float value = fzm.DeFuzzify("Expantion", AI.FuzzyLogic.DefuzzifyType.Max_av);

                            return value;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Same sign convention as the science and expansion comparisons: a positive result means
        /// withPlayer scores wealthier.
        /// </summary>
        public float GetWealthStatus(Player player, Player withPlayer)
        {
            if (player == withPlayer)
                return 0;

            Dictionary<int, Player> others = new Dictionary<int, Player>(1);
            others.Add(withPlayer.Index, withPlayer);
            others.Add(player.Index, player);

            float output = GetWealthStatus(player, others);
            float withOutput = GetWealthStatus(withPlayer, others);

            float status = withOutput - output;

            return status;
        }

        /// <summary>
        /// Scores wealth from the credit and mineral production summed over the player's colonized
        /// systems, each divided by the largest such sum in the group.
        /// </summary>
        public float GetWealthStatus(Player player, Dictionary<int, Player> others)
        {
            float mone = 0;
            float minerals = 0;
            float producemoney = 0;
            float producemineral = 0;

            float temp;
            float temp2;
            // In this loop temp sums mineral production and temp2 credit production; mone keeps
            // the highest credit sum and producemineral the highest mineral sum.
            foreach (Player others1 in others.Values)
            {
                temp = 0;
                temp2 = 0;
                foreach (PlanetarySystem system in others1.ColonizedSystems.Values)
                {
                    temp += system.MineralProduction;
                    temp2 += system.CreditsProduction;
                }

                mone = Math.Max(temp2, mone);
                producemineral = Math.Max(temp, producemineral);
            }


            // Here minerals collects credit production and producemoney collects mineral
            // production, matching the maxima each is divided by below and the fuzzy variables
            // each feeds.
            foreach (PlanetarySystem system in player.ColonizedSystems.Values)
            {
                minerals += system.CreditsProduction;
                producemoney += system.MineralProduction;

            }
            // Raising the maxima by the player's own sums keeps both ratios at most 1 for
            // non-negative production.
            producemineral = Math.Max(producemoney, producemineral);
            mone = Math.Max(minerals, mone);
            // With zero production across the whole group, these ratios are taken as 0.
            minerals = mone > 0 ? minerals / mone : 0;
            producemoney = producemineral > 0 ? producemoney / producemineral : 0;


            AI.FuzzyLogic.FuzzyModule fzm = new AI.FuzzyLogic.FuzzyModule();
            {
                //Credits
                AI.FuzzyLogic.FuzzyVariable frCredits = fzm.CreateFLV("Credits");
                {
                    AI.FuzzyLogic.FzSet producelow = frCredits.AddLeftShoulderSet("Credits_Poor", 0f, 0.25f, 0.5f);
                    AI.FuzzyLogic.FzSet producenormal = frCredits.AddTriangularSet("Credits_Average", 0.25f, 0.5f, 0.75f);
                    AI.FuzzyLogic.FzSet producehigh = frCredits.AddRightShoulderSet("Credits_Rich", 0.5f, 0.75f, 1f);

                    //Minerals
                    AI.FuzzyLogic.FuzzyVariable frMinerals = fzm.CreateFLV("Minerals");
                    {
                        AI.FuzzyLogic.FzSet populationlow = frMinerals.AddLeftShoulderSet("Mineral_Poor", 0f, 0.25f, 0.5f);
                        AI.FuzzyLogic.FzSet populationrmal = frMinerals.AddTriangularSet("Mineral_Average", 0.25f, 0.5f, 0.75f);
                        AI.FuzzyLogic.FzSet populationhigh = frMinerals.AddRightShoulderSet("Mineral_Rich", 0.5f, 0.75f, 1f);

                        //Wealth
                        AI.FuzzyLogic.FuzzyVariable totalPole = fzm.CreateFLV("Wealth");
                        {
                            AI.FuzzyLogic.FzSet poorlow = totalPole.AddLeftShoulderSet("Player_Poor", 0f, 0.25f, 0.5f);
                            AI.FuzzyLogic.FzSet poornormal = totalPole.AddTriangularSet("Player_Average", 0.25f, 0.5f, 0.75f);
                            AI.FuzzyLogic.FzSet poorhigh = totalPole.AddRightShoulderSet("Player_Rich", 0.5f, 0.75f, 1f);

                            //Rules
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationlow), poorlow);
                            // Same nine-rule table as the expansion score: one rich input with the
                            // other at least average rates rich, and one poor input rates poor
                            // unless the other is rich.
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationrmal), poorlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producelow, populationhigh), poornormal);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationlow), poorlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationrmal), poornormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producenormal, populationhigh), poorhigh);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationlow), poornormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationrmal), poorhigh);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(producehigh, populationhigh), poorhigh);


                            // The credit ratio held in minerals feeds Credits, and the mineral
                            // ratio held in producemoney feeds Minerals.
                            fzm.Fuzzify("Credits", minerals);
                            fzm.Fuzzify("Minerals", producemoney);

                            // The defuzzified Wealth value is returned directly as the wealth
                            // score.
                            float value = fzm.DeFuzzify("Wealth", AI.FuzzyLogic.DefuzzifyType.Max_av);

                            return value;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Unlike the other comparisons, this subtracts withPlayer's score from player's, so a
        /// positive result means player is the stronger.
        /// </summary>
        public float GetMilitaryPower(Player player, Player withPlayer)
        {
            if (player == withPlayer)
                return 0;

            Dictionary<int, Player> others = new Dictionary<int, Player>(1);
            others.Add(withPlayer.Index, withPlayer);
            others.Add(player.Index, player);

            // Both players are scored against the same two-player group so their ratios share one
            // scale.
            float output = GetMilitaryPower(player, others);
            float withOutput = GetMilitaryPower(withPlayer, others);

            float status = output - withOutput;

            return status;
        }

        /// <summary>
        /// Scores power from fleet strength summed over OwnedFleets and construction capacity
        /// summed over OwnedSystems, each divided by the largest such sum in players.
        /// </summary>
        public float GetMilitaryPower(Player player, Dictionary<int, Player> players)
        {
            float fleet = 0;
            float fleet1 = 0;
            float mili = 0;
            float mili1 = 0;

            // The per-member fleet sum is kept as an integer and widened to float when compared
            // with fleet.
            int temp;
            float temp1;
            foreach (Player others in players.Values)
            {
                temp = 0;
                foreach (Fleet fl in others.OwnedFleets.Values)
                {
                    temp += fl.FleetStrength;
                }
                fleet = Math.Max(temp, fleet);
                temp1 = 0;
                foreach (PlanetarySystem sys in others.OwnedSystems.Values)
                {
                        temp1 += sys.ConstructionCapacity;
                }
                mili = Math.Max(temp1, mili);
            }


            // The player's own fleet strength and construction capacity are summed the same way as
            // each group member's.
            foreach (Fleet fl in player.OwnedFleets.Values)
            {
                fleet1 += fl.FleetStrength;
            }

            foreach (PlanetarySystem sys in player.OwnedSystems.Values)
            {
                    mili1 += sys.ConstructionCapacity;
            }
            // Raising the maxima by the player's own sums keeps both ratios at most 1 for
            // non-negative figures.
            mili = Math.Max(mili1, mili);
            fleet = Math.Max(fleet1, fleet);

            // Example: a construction capacity of 50 against a best of 200 gives 0.25. Zero totals
            // across the group give a ratio of 0.
            mili1 = mili > 0 ? mili1 / mili : 0;
            // Example: a fleet strength of 120 against a best of 160 gives 0.75.
            fleet1 = fleet > 0 ? fleet1 / fleet : 0;



            // Assigned to the field rather than a local, so this module stays referenced after the
            // call until the next military scoring replaces it.
            fzm = new AI.FuzzyLogic.FuzzyModule();
            {
                //Military
                AI.FuzzyLogic.FuzzyVariable milPower = fzm.CreateFLV("MilitaryPower");
                {
                    AI.FuzzyLogic.FzSet milPowerlow = milPower.AddLeftShoulderSet("Military_Weak", 0f, 0.25f, 0.5f);
                    AI.FuzzyLogic.FzSet milPowernormal = milPower.AddTriangularSet("Military_Average", 0.25f, 0.5f, 0.75f);
                    AI.FuzzyLogic.FzSet milPowerhigh = milPower.AddRightShoulderSet("Military_Powerful", 0.5f, 0.75f, 1f);

                    //Production
                    AI.FuzzyLogic.FuzzyVariable prodPower = fzm.CreateFLV("ProductionPower");
                    {
                        AI.FuzzyLogic.FzSet prodPowerlow = prodPower.AddLeftShoulderSet("Production_Weak", 0f, 0.25f, 0.5f);
                        AI.FuzzyLogic.FzSet prodPowernormal = prodPower.AddTriangularSet("Production_Average", 0.25f, 0.5f, 0.75f);
                        AI.FuzzyLogic.FzSet prodPowerhigh = prodPower.AddRightShoulderSet("Production_Powerful", 0.5f, 0.75f, 1f);

                        //OverallPower
                        AI.FuzzyLogic.FuzzyVariable overallPower = fzm.CreateFLV("OverallPower");
                        {
                            AI.FuzzyLogic.FzSet overallPowerlow = overallPower.AddLeftShoulderSet("Overall_Weak", 0f, 0.25f, 0.5f);
                            AI.FuzzyLogic.FzSet overallPowernormal = overallPower.AddTriangularSet("Overall_Average", 0.25f, 0.5f, 0.75f);
                            AI.FuzzyLogic.FzSet overallPowerhigh = overallPower.AddRightShoulderSet("Overall_Powerful", 0.5f, 0.75f, 1f);

                            //Rules
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerlow, prodPowerlow), overallPowerlow);
                            // The nine rules follow the same table as expansion and wealth, with
                            // fleet strength in the first slot and production in the second.
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerlow, prodPowernormal), overallPowerlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerlow, prodPowerhigh), overallPowernormal);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowernormal, prodPowerlow), overallPowerlow);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowernormal, prodPowernormal), overallPowernormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowernormal, prodPowerhigh), overallPowerhigh);

                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerhigh, prodPowerlow), overallPowernormal);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerhigh, prodPowernormal), overallPowerhigh);
                            fzm.AddRule(new AI.FuzzyLogic.FzAND(milPowerhigh, prodPowerhigh), overallPowerhigh);

                            // The construction ratio feeds ProductionPower and the fleet ratio
                            // feeds MilitaryPower.
                            fzm.Fuzzify("ProductionPower", mili1);
                            fzm.Fuzzify("MilitaryPower", fleet1);

                            // The defuzzified OverallPower value is returned directly as the
                            // military score.
                            float value = fzm.DeFuzzify("OverallPower", AI.FuzzyLogic.DefuzzifyType.Max_av);

                            return value;
                        }
                    }
                }
            }
        }
        #endregion
    }


}
