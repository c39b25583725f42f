/*
 * Runs one computer player's diplomacy for a turn and answers the diplomatic messages it receives.
 * CalcDiplomacy runs EvaluateRelations, ImmortalAlliance and CheckWarEffort in that order. These
 * read the players in modInitiate.ActivePlayers and rank them in BinaryHeaps by standing or war
 * strength, using FuzzyVariables scores. They then queue outgoing messages in the shared
 * modInitiate.ContactMessages list and switch the player's StrategicSM and WarSM state machines.
 * ImContacted dispatches each incoming DiplomaticMessage by type to a handler that returns a reply
 * (or null), often a counter-proposal priced by GetSuitableCostAmount or GetSuitableReplyAmount.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Diplomacy;

namespace LostEmpire.AI
{
    /// <summary>
    /// Holds no fields and only static methods. All state it reads or changes sits on the Player
    /// passed in, its KnowledgeBase, Diplomacy and state machines, or the static modInitiate
    /// members.
    /// </summary>
    class DiplomacyAI
    {
        /// <summary>
        /// EvaluateRelations runs first, and its state changes (such as entering PrepairWarState or
        /// a strategy state) are already in place when CheckWarEffort reads
        /// StrategicSM.CurrentState later in the same call.
        /// </summary>
        public  static void CalcDiplomacy(GameLogic.Player me)
        {
            EvaluateRelations(me);
            ImmortalAlliance(me);
            CheckWarEffort(me);
        }

        #region StateMachine related
        /// <summary>
        /// Does all the work with the war effort. Should depict when a player should go agressive and stop
        /// production and instead send the production to the military
        /// </summary>
        /// <param name="me"></param>
        public static void CheckWarEffort(GameLogic.Player me)
        {
            // Holds every known player this player is at war with, keyed by negated standing plus
            // 50. No standing filter is applied, so every known war is counted.
            NewStarmapStuff.BinaryHeap wars = GetWars(me);


            FuzzyVariables fuv = new FuzzyVariables();
            // When there are no wars, the else branch returns WarSM from WarState to PeaceState.
            // Otherwise only the first player the heap yields is examined this turn.
            if (wars.Count > 0)
            {
                GameLogic.Player enemy = (GameLogic.Player)wars.Remove();
                // The sign of this score decides the switch: positive means going aggressive from
                // defensive, negative means going defensive from aggressive. A score of exactly 0
                // leaves the state alone, as does any state other than these two.
                float strength = fuv.GetMilitaryPower(me, enemy);
                if (me.StrategicSM.CurrentState is StateMachine.States.DefenciveState && strength > 0.0)
                {
                    me.StrategicSM.ChangeState(StateMachine.States.AgressiveState.GetInstance(me.Index));
                    Console.WriteLine(me.Name + " is going agressive against " + enemy.Name);
                }
                else if (me.StrategicSM.CurrentState is StateMachine.States.AgressiveState && strength < 0.0)
                {
                    me.StrategicSM.ChangeState(StateMachine.States.DefenciveState.GetInstance(me.Index));
                    // The threshold is 10 plus a fresh random draw from Next(0, 5). If the draw is
                    // 3, GetContacted(enemy) must exceed 13 before a non-aggression pact is
                    // requested. AskForNAPact also checks on its own that the two players are
                    // still at war and not already negotiating.
                    if (me.KnowledgeBase.GetContacted(enemy) > (modInitiate.Random.Next(0, 5) + 10))
                        AskForNAPact(me, enemy);
                    Console.WriteLine(me.Name + " is going defencive against " + enemy.Name);
                }
                // Second, independent chance to ask for peace. It uses the first player of the
                // low-standing heap, not the war heap, so it can fire even when the strategic
                // state did not change above.
                NewStarmapStuff.BinaryHeap byStanding = GetByStanding(me);
                if (byStanding.Count > 0)
                {
                    GameLogic.Player worst = (GameLogic.Player)byStanding.Remove();
                    // Fires only when the low-standing player differs from the war enemy,
                    // KnowledgeBase.GetWar(enemy) exceeds 100, and the contact value beats a newly
                    // drawn 10-to-14 style threshold. A separate random draw is made here,
                    // independent of the one in the defensive branch.
                    if (worst != enemy && me.KnowledgeBase.GetWar(enemy) > 100 &&
                        me.KnowledgeBase.GetContacted(enemy) > (modInitiate.Random.Next(0, 5) + 10))
                    {
                        AskForNAPact(me, enemy);
                        // The NA request may be queued twice in one call, once from the defensive
                        // branch and once here, because the first request goes through
                        // AskForNAPact's own negotiation check.
                        return;
                    }
                }
            }
            else if (me.WarSM.CurrentState is StateMachine.States.WarState)
                me.WarSM.ChangeState(StateMachine.States.PeaceState.GetInstance(me.Index));
        }
        #endregion

        #region Making alliances with the Elder Races
        public static void ImmortalAlliance(GameLogic.Player me)
        {
            // Acts only on the single turn stored in the knowledge base. On every other turn the
            // method does nothing.
            if (modInitiate.TurnNo == me.KnowledgeBase.GetTurnToAllyImmortal())
            {
                // A null result means no player outside both immortal alliances was counted, so
                // there is no side to choose.
                if (GetWeakestImmortal() != null)
                {
                    // Joins the immortal that GetWeakestImmortal picked, unless that immortal
                    // already has an alliance with this player.
                    if (!GetWeakestImmortal().HasAlliance(me))
                        me.KnowledgeBase.AllyTheImmortal(GetWeakestImmortal());
                }
            }
        }

        /// <summary>
        /// Gets the weakest of the immortal. To be able to determine on witch side to join on.
        /// </summary>
        /// <returns>The weakest of the Elder Races.</returns>
        private static GameLogic.Immortals.Immortal GetWeakestImmortal()
        {
            // Counts the active players allied with neither immortal. If the count stays 0, the
            // method returns null.
            int occurances = 0;
            FuzzyVariables fuv = new FuzzyVariables();
            GameLogic.Immortals.Immortal bythos =(GameLogic.Immortals.Immortal) modInitiate.BythosPlayer;
            GameLogic.Immortals.Immortal enais = (GameLogic.Immortals.Immortal)modInitiate.EnaisPlayer;
            // Each side starts from the immortal's own military score against all active players.
            // The score of each player allied to that immortal is then added on top.
            float bythosPower = fuv.GetMilitaryPower(bythos, modInitiate.ActivePlayers);
            float enaisPower = fuv.GetMilitaryPower(enais, modInitiate.ActivePlayers);
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                if (p.Active != GameLogic.PlayerType.Enais || p.Active != GameLogic.PlayerType.Bythos
                    || p.Active != GameLogic.PlayerType.MinorRace)
                {
                    // A player allied to both immortals is credited only to Bythos, because the
                    // Bythos test runs first.
                    if (bythos.HasAlliance(p))
                        bythosPower += fuv.GetMilitaryPower(p, modInitiate.ActivePlayers);
                    else if (enais.HasAlliance(p))
                        enaisPower += fuv.GetMilitaryPower(p, modInitiate.ActivePlayers);
                    else
                        occurances++;
                }
            }

            // The side with the lower summed score is returned, so joining it is meant to balance
            // the two. With Bythos at 0.4 and Enais at 0.6, Bythos is returned. On an exact tie,
            // the random draw picks between them.
            if (occurances > 0)
            {
                if (bythosPower < enaisPower)
                    return bythos;
                else if (enaisPower < bythosPower)
                    return enais;
                else
                {
                    int rnd = modInitiate.Random.Next(0, 2);
                    if (rnd == 0)
                        return bythos;
                    else if (rnd == 1)
                        return enais;
                    else return null;
                }
                
            }
            else
                return null;
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Determine if the player has scanned one or more of the player planets.
        /// </summary>
        /// <param name="me">Player doing the scanning.</param>
        /// <param name="withPlayer">Player/Target of the scanning.</param>
        /// <returns>True if I have scanned one or more planets, else false.</returns>
        public static bool ScannedEnemyPlanets(GameLogic.Player me,GameLogic.Player withPlayer)
        {
            bool scanned = false;
            // Stops at the first colonized system whose Scanned flag is set at this player's
            // index. If withPlayer has no colonized systems, the result is false.
            foreach (GameLogic.PlanetarySystem ps in withPlayer.ColonizedSystems.Values)
            {
                if (ps.Scanned[me.Index])
                {
                    scanned = true;
                    break;
                }
            }
            return scanned;
        }

        /// <summary>
        /// Get all the player that i have knowledge about sored by there 
        /// standing(how much they like/dislike "me") in a binaryheap
        /// </summary>
        /// <param name="player">Player to consider.</param>
        /// <returns>A BinaryHeep containing all the players that fits.</returns>
        public static NewStarmapStuff.BinaryHeap GetByStanding(GameLogic.Player player)
        {
            // Builds a fresh heap on every call. EvaluateRelations calls this once per war inside
            // its loop, so each call walks all active players again.
            NewStarmapStuff.BinaryHeap bh = new LostEmpire.NewStarmapStuff.BinaryHeap();
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                // Filters on how the other player regards this one (p.GetStanding(player)), not
                // the reverse. The cutoff drops as difficulty rises: with Difficulty cast to 3,
                // only standings below 12 are kept.
                if (p != player && p.GetStanding(player) < (15 - (int)player.Difficulty) && player.KnowsPlayer(p))
                {
                    // Adding 50 and negating gives higher standing a smaller key. A standing of 5
                    // gives key -55, and a standing of -20 gives -30. Which end Remove yields
                    // first depends on BinaryHeap.
                    bh.Insert(-(p.GetStanding(player) + 50), p);
                }
            }
            return bh;
        }

        /// <summary>
        /// Get an enumerator with all the enemies sorted in a binaryheap by standing.
        /// </summary>
        /// <param name="player">Player to consider.</param>
        /// <returns>An enumerator containing all the enemies.</returns>
        public static NewStarmapStuff.BinaryHeap GetEnemies(GameLogic.Player player)
        {
            NewStarmapStuff.BinaryHeap bh = new LostEmpire.NewStarmapStuff.BinaryHeap();
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                // Same filter and key as GetByStanding, but players already at war with this
                // player are left out. So the result holds disliked players who are not yet being
                // fought.
                if (p != player && p.GetStanding(player) < (15 - (int)player.Difficulty) && player.KnowsPlayer(p) && !player.IsAtWar(p))
                {
                    bh.Insert(-(p.GetStanding(player) + 50), p);
                }
            }
            return bh;
        }

        /// <summary>
        /// Get an enumerator with all the players at war with this player sorted in a binaryheap by standing.
        /// </summary>
        /// <param name="player">Player to consider.</param>
        /// <returns>An enumerator containing all the players at war.</returns>
        public static NewStarmapStuff.BinaryHeap GetWars(GameLogic.Player player)
        {
            NewStarmapStuff.BinaryHeap bh = new LostEmpire.NewStarmapStuff.BinaryHeap();
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                // Unlike the other helpers, no standing cutoff is applied here: every known player
                // at war is included.
                if (p != player &&  player.KnowsPlayer(p) && player.IsAtWar(p))
                {
                    bh.Insert(-(p.GetStanding(player) + 50), p);
                }
            }
            return bh;
        }
        /// <summary>
        /// Get an enumerator with all the firends sorted in a binaryheap by standing.
        /// </summary>
        /// <param name="player">Player to consider.</param>
        /// <returns>An enumerator containing all the friends.</returns>
        public static NewStarmapStuff.BinaryHeap GetFriends(GameLogic.Player player)
        {
            NewStarmapStuff.BinaryHeap bh = new LostEmpire.NewStarmapStuff.BinaryHeap();
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                // The bar rises by 5 for each pact already held with p, and falls as difficulty
                // rises. With Difficulty 2 and one pact, this player's standing toward p must
                // exceed 23. Players at war or not known are excluded.
                if (p != player && player.GetStanding(p) > (20 - (int)player.Difficulty) + player.Diplomacy.NumberOfPacts(p.Index) * 5
                    && !player.IsAtWar(p) && player.KnowsPlayer(p))
                {
                    bh.Insert(p.GetStanding(p), p);
                }
            }
            return bh;
        }
        #endregion

        #region Creation of messages.
        /// <summary>
        /// Look at the relations this player has with he's known enviorment
        /// And makes decisions based on this.
        /// </summary>
        /// <param name="me">Player to calculate.</param>
        private static void EvaluateRelations(GameLogic.Player me)
        {
            FuzzyVariables fuv = new FuzzyVariables();
            #region Heaps And Lists declaration
            // Both heaps start empty and are replaced inside the loop. If no other player is
            // known, the later sections see two empty heaps.
            NewStarmapStuff.BinaryHeap enemies = new NewStarmapStuff.BinaryHeap();
            NewStarmapStuff.BinaryHeap friends = new NewStarmapStuff.BinaryHeap();
            NewStarmapStuff.BinaryHeap sortByWarStrength = new NewStarmapStuff.BinaryHeap();

            // These lists collect the players chosen for each kind of message. The sections
            // further down turn them into queued messages.
            List<GameLogic.Player> offerPact = new List<GameLogic.Player>();
            List<GameLogic.Player> demandMinerals = new List<GameLogic.Player>();
            List<GameLogic.Player> prepairWar = new List<GameLogic.Player>();
            List<GameLogic.Player> offerCoalition = new List<GameLogic.Player>();
            List<GameLogic.Player> threatenEndPact = new List<GameLogic.Player>();

            // Number of known players at war with this player. It selects which of the two
            // planning branches below runs.
            int iAmAtWarWith = 0;

            #endregion
            //Search for enemies and friends.
            foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
            {
                // Skips this player itself and any player not yet known. Every later step only
                // sees known players.
                if (me != p && me.KnowsPlayer(p))
                {
                    // Every war opponent goes into offerCoalition. So a non-empty offerCoalition
                    // later means at least one war, which the end-of-prepare branch and the
                    // Alliances section rely on.
                    if (me.IsAtWar(p))
                    {
                        iAmAtWarWith++;
                        offerCoalition.Add(p);
                        float warStrength = fuv.GetMilitaryPower(me, p);
                        // The low-standing heap is rebuilt for each war. Only the first player it
                        // yields is compared with p.
                        NewStarmapStuff.BinaryHeap byStanding = GetByStanding(me);
                        if(byStanding.Count > 0)
                        {
                            GameLogic.Player bP = (GameLogic.Player)byStanding.Remove();
                            // p is ranked by war strength unless it is that first low-standing
                            // player and this player's own standing toward it is 0 or less. If the
                            // low-standing heap is empty, p is not ranked at all.
                            if (p != bP || me.GetStanding(p) > 0)
                            {
                                // Negates the score so the ranking key falls as war strength
                                // rises. A strength of 0.3 gives key -0.3.
                                sortByWarStrength.Insert(0f - warStrength, p);
                            }
                        }
                    }
                    // Recomputed for every known player, so the values kept are simply those of
                    // the last call. Both helpers read only ActivePlayers and this player, so
                    // every call gives the same heaps.
                    friends = GetFriends(me);
                    enemies = GetEnemies(me);
                }
            }

            #region Create messages
                   
            // Running totals over the enemies walked so far. The thresholds below test these
            // totals, not each enemy's own score.
            float totMilPower = 0f;
            float totWealthPower = 0f;
            
            #region I haven't declared war on any other civs
            // Peacetime branch: decides whom to prepare war against, whose pacts to threaten, and
            // which friends to approach.
            if (iAmAtWarWith < 1)
            {
                // Walks a clone so that Remove does not empty enemies itself, which the message
                // section further down still iterates.
                NewStarmapStuff.BinaryHeap tempEnemies = enemies.Clone();
                while (tempEnemies.Count > 0)
                {               
                    GameLogic.Player enemy = (GameLogic.Player)tempEnemies.Remove();
                    float milPower = fuv.GetMilitaryPower(me, enemy);
                    float weathPower = fuv.GetWealthStatus(me, enemy);
                    
                    //totaling
                    totMilPower += milPower;
                    totWealthPower += weathPower;
                    

                    // The cumulative total decides. If the first enemy scores 0.02 and the second
                    // 0.02, the total of 0.04 passes 0.03 on the second enemy. So the second goes
                    // into prepairWar (or is threatened over a pact), while the first was only
                    // weighed under the lower branch.
                    if (totMilPower > 0.03f)
                    {
                        // With no pact, the enemy becomes a war-preparation target. With a pact,
                        // it is threatened only when this player's wealth score against it is
                        // positive.
                        if (me.Diplomacy.NumberOfPacts(enemy.Index) < 1)
                        {
                            prepairWar.Add(enemy);
                        }
                        else
                        {
                            if (weathPower > 0.0f)
                                threatenEndPact.Add(enemy);
                        }

                    }
                    else if (totMilPower > 0.0f)
                    {
                        // In the 0 to 0.03 band, only enemies that out-earn this player (negative
                        // wealth score) are added for a pact threat.
                        if (weathPower < 0.0f)
                            threatenEndPact.Add(enemy);
                    }
                }

#region Friends.
                // When some war or threat is planned, every friend is drained from the heap. Each
                // gets its own random draw: the lowest draw offers a pact, and the others ask for
                // minerals only while MineralStock exceeds 1000.
                if (prepairWar.Count > 0 || threatenEndPact.Count > 0)
                {
                    while (friends.Count > 0)
                    {
                        int rnd = modInitiate.Random.Next(0, 3);
                        GameLogic.Player friend = (GameLogic.Player)friends.Remove();
                        if (rnd < 1)
                            offerPact.Add(friend);
                        else if (me.MineralStock > 1000)
                            demandMinerals.Add(friend);
                    }
                }
                else if (friends.Count > 0)
                {
                    // With nothing planned, only the first friend the heap yields is considered
                    // this turn. The rest stay in friends for the message section.
                    GameLogic.Player friend = (GameLogic.Player)friends.Remove();
                    int rnd = modInitiate.Random.Next(0, 3);
                    if (rnd < 3)
                        offerPact.Add(friend);
                    else if (rnd < 2)
                        demandMinerals.Add(friend);
                }
#endregion
            }

            //I have declared war on one or more civs.
            else if (iAmAtWarWith > 1)
            {
                while (sortByWarStrength.Count > 0)
                {
                    GameLogic.Player enemy = (GameLogic.Player)sortByWarStrength.Remove();
                    if (me.KnowledgeBase.GetContacted(enemy) > 5)
                        offerCoalition.Contains(enemy);
                }
            }
            #endregion

            #region Make messages
            // Iterates only what the friends section left in the heap, since Remove there took
            // players out. A friend with a pact whose standing has dropped below 10 is queued for
            // a pact threat.
            foreach (GameLogic.Player p in friends)
            {
                if (me.GetStanding(p) < 10 && me.Diplomacy.NumberOfPacts(p.Index) > 0)
                    threatenEndPact.Add(p);
            }
            // Enemies additionally need a contact value above 10. The clone above left this heap
            // intact.
            foreach (GameLogic.Player p in enemies)
            {
                if (me.GetStanding(p) < 10 && me.Diplomacy.NumberOfPacts(p.Index) > 0)
                    if (me.KnowledgeBase.GetContacted(p) > 10)
                        threatenEndPact.Add(p);
            }
            #region End Pacts
            if (threatenEndPact.Count > 0)
            {
                // The same player can appear more than once in threatenEndPact, for example from
                // the enemy loop and the peacetime branch. Each entry is processed again.
                foreach (GameLogic.Player p in threatenEndPact)
                {
                    // Players that hold a pact get an end-pact request or a threat, and players
                    // without one can get a mineral demand instead.
                    if (me.Diplomacy.NumberOfPacts(p.Index) > 0)
                    {
                        if (me.KnowledgeBase.GetContacted(p) > 10)
                        {
                            // A positive standing toward p leads to AskForEndPact. A standing of 0
                            // or below leads to ThreatenToEndPact, which attaches a cost amount.
                            if (me.GetStanding(p) > 0)
                                AskForEndPact(me, p);
                            else
                                ThreatenToEndPact(me, p);
                        }
                    }
                    else
                    {
                        // Demands minerals only midway through war preparation. With
                        // MaxTurnsBeforeAttack 10, TurnsInPrepair must be at least 5, after
                        // integer division.
                        if (me.KnowledgeBase.GetContacted(p) > 5 && me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.PrepairWarState
                            && me.KnowledgeBase.TurnsInPrepair >= me.KnowledgeBase.MaxTurnsBeforeAttack / 2)
                        {
                            DemandMinerals(me, p);
                        }
                    }
                }
            }
            #endregion

            #region PopMess
            if (demandMinerals.Count > 0)
            {
                foreach (GameLogic.Player p in demandMinerals)
                {
                    // Players in demandMinerals are passed to OfferMinerals, which queues a
                    // GiveResources message priced by GetSuitableCostAmount.
                    if (me.KnowledgeBase.GetContacted(p) > 5)
                    {
                        OfferMinerals(me, p);
                    }
                }
            }
            if (offerPact.Count > 0)
            {
                foreach (GameLogic.Player p in offerPact)
                {
                    // AskForPact sends at most one pact request per player and sends none if a
                    // negotiation with that player is already open.
                    if (me.KnowledgeBase.GetContacted(p) > 5)
                        AskForPact(me, p);
                }
                //Offer pacts.
            }
            #endregion


            #region Prepair state Make
            if (prepairWar.Count > 0)
            {
                // Skips all targets once preparation has lasted MaxTurnsBeforeAttack turns or
                // more.
                if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.PrepairWarState) || me.KnowledgeBase.TurnsInPrepair < me.KnowledgeBase.MaxTurnsBeforeAttack)
                {
                    foreach (GameLogic.Player p in prepairWar)
                    {
                        float enemyMilPower = fuv.GetMilitaryPower(me, p);
                        // A target must score above 0.2, and this player must be at peace on
                        // WarSM.
                        if (enemyMilPower > 0.2 && me.WarSM.CurrentState is LostEmpire.AI.StateMachine.States.PeaceState)
                        {
                            // Reads the player's current HullSize science entry. Preparing for war
                            // needs its level above 7.
                            GameLogic.Science.IScience sc = me.SciHullEquip[GameLogic.Sci_HullEquipment.HullSize];
                            // Once one target has moved the player into PrepairWarState, later
                            // targets in the list no longer change the state.
                            if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.PrepairWarState))
                            {
                                if (sc.Level > 7)
                                {
                                    // Needs more than 20 turns since the last war, or a
                                    // TurnsSinceLastWar value of -1.
                                    if (me.KnowledgeBase.TurnsSinceLastWar > 20 || me.KnowledgeBase.TurnsSinceLastWar == -1)
                                    {
                                        me.StrategicSM.ChangeState(StateMachine.States.PrepairWarState.GetInstance(me.Index));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region End prepair state make
            else
            {
                // With no war targets left, a player still in PrepairWarState and fighting no war
                // recalculates its strategy and leaves preparation.
                if (me.StrategicSM.CurrentState is StateMachine.States.PrepairWarState)
                {
                    if (offerCoalition.Count < 1)
                    {
                        me.Strategy.StrategyCalculator();
                        // Domination and Elimination both map to ProductionState, Economic to
                        // EconomicState and Science to ScientificState. Any other strategy value
                        // maps to ExpandingState.
                        if (me.Strategy.Strategy == AI.Strategies.WinStrategy.Strategies.Domnation || me.Strategy.Strategy == AI.Strategies.WinStrategy.Strategies.Elimination)
                        {
                            if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.ProductionState))
                                me.StrategicSM.ChangeState(StateMachine.States.ProductionState.GetInstance(me.Index));
                        }
                        else if (me.Strategy.Strategy == AI.Strategies.WinStrategy.Strategies.Economic)
                        {
                            if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.EconomicState))
                                me.StrategicSM.ChangeState(StateMachine.States.EconomicState.GetInstance(me.Index));
                        }
                        else if (me.Strategy.Strategy == AI.Strategies.WinStrategy.Strategies.Science)
                        {
                            if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.ScientificState))
                                me.StrategicSM.ChangeState(StateMachine.States.ScientificState.GetInstance(me.Index));
                        }
                        else if (!(me.StrategicSM.CurrentState is LostEmpire.AI.StateMachine.States.ExpandingState))
                            me.StrategicSM.ChangeState(StateMachine.States.ExpandingState.GetInstance(me.Index));
                    }
                }
            }
            #endregion

            #region Alliances
            // offerCoalition holds every player currently at war with this player.
            if (offerCoalition.Count > 0)
            {
                foreach (GameLogic.Player p in offerCoalition)
                {
                    float milPower = fuv.GetMilitaryPower(me, p);
                    float weathPower = fuv.GetWealthStatus(me, p);
                    // Requests peace only after a contact value above 20, when a NonAggression
                    // pact is recorded with p and more than two common friends exist. AskForNAPact
                    // still requires being at war and not negotiating.
                    if (me.KnowledgeBase.GetContacted(p) > 20 && me.Diplomacy.HasPactWith(p.Index, GameLogic.Diplomacy.PactTypes.NonAggression) &&
                        me.GetCommonFriends(p).Count > 2)
                    {
                        AskForNAPact(me, p);
                    }
                }
            }
            #endregion

            #endregion

            #endregion

        }

        /// <summary>
        /// Time to receve a message.
        /// </summary>
        /// <param name="me">Player.</param>
        /// <param name="odm">DiplomaticMessage to work on.</param>
        /// <returns>null if no reply is required, else a DiplomaticMessage.</returns>
        public static GameLogic.Diplomacy.DiplomaticMessage ImContacted(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Records the contact before dispatching, so every handler below and any later contact
            // threshold see this exchange.
            me.KnowledgeBase.SetContacted(odm.Sender);
            List<GameLogic.Diplomacy.MessageType> replyList = new List<GameLogic.Diplomacy.MessageType>();
            // Each message type returns from its own branch. The order matters only in that the
            // first matching branch answers.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.FirstContact)
            {
                return FirstContact(me, odm);
            }
            // Acknowledgements and greetings end the exchange with no reply.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyOk || odm.Type == GameLogic.Diplomacy.MessageTypes.Greeting)
            {
                return null;
            }
            //Is used to give a response to the given ammount of minerals.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.GiveResources)
            {
                return TheyGiveResources(me, odm);
            }
            //They ask for some form for pact.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.AskPact)
            {
                return TheyAskForPact(me, odm);
            }
            //Somekind of responses from an earlier sent messageType, may or may not be set.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyNo || odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyLackMinerals ||
                odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyYes || odm.Type == GameLogic.Diplomacy.MessageTypes.EndPact ||
                odm.Type == GameLogic.Diplomacy.MessageTypes.DeclareWar)
            {
                // Responses to earlier requests: a war declaration is accepted, a refusal or
                // lack-of-minerals goes to TheySayNo, an acceptance goes to TheySayYes, and ending
                // a pact is acknowledged with ReplyOk.
                if (odm.Type == GameLogic.Diplomacy.MessageTypes.DeclareWar)
                {
                    return TheyDeclareWar(me, odm);
                }
                if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyNo || odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyLackMinerals)
                {
                    return TheySayNo(me, odm);
                }
                if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyYes)
                {
                    return TheySayYes(me, odm);
                }
                if (odm.Type == GameLogic.Diplomacy.MessageTypes.EndPact)
                {
                    return odm.Reply(MessageTypes.ReplyOk);
                }
                else return null;
            }
            //Threathen to start war.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ThreathenWar)
            {
                return TheyThreatenToStartWar(me, odm);
            }
            // Threathen to end the pact.
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ThreathenEndPact)
            {
                return TheyThreatenToEndPact(me, odm);
            }
            //They have made a new propersition and i must deceide what to do
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition)
            {
                return TheyNegotiate(me, odm);
            }
            if (odm.Type == GameLogic.Diplomacy.MessageTypes.ReplyThanks)
            {
                return null;
            }
            // Any message type not matched above ends in an exception instead of a reply.
            throw new Exception("Why does this happen?");
        }
        /// <summary>
        /// Reached through ReplyNeedPact when the pact asked for is NonAggression. The reply
        /// depends on how many wars this player fights.
        /// </summary>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyAskForPeace(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            FuzzyVariables fuv = new FuzzyVariables();
            float strength = fuv.GetMilitaryPower(me, odm.Sender);
             float wealth = fuv.GetWealthStatus(me, odm.Sender);
             Console.WriteLine(odm.Sender.Name + "asks for peace in the war with " + me.Name);
             // With zero wars, neither branch applies and the request is refused at the end.
             int cntWars = GetWars(me).Count;
             if (cntWars == 1)
             {
                 // Fighting only the sender: a military score above 0.1 refuses.
                 if (strength > 0.1f)
                 {
                     Console.WriteLine(me.Name + " replies no");
                     return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                 }
                 else if (strength < -0.1f && strength > 0.1f || odm.ResourcesInvolved > me.MineralStock)
                 {
                     // Asking for more than this player's mineral stock leads to a
                     // counter-proposal whose amount comes from the sender's credits income, not
                     // from the asked amount.
                     int amm = GetSuitableCostAmount(me, odm.Sender);
                     Console.WriteLine(me.Name + " replies maybe");
                     return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                 }
                 else
                 {
                     Console.WriteLine(me.Name + " replies yes");
                     return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                 }
             }
             else if (cntWars > 1)
             {
                 // With several wars, peace is accepted whenever the asked resources are below the
                 // mineral stock. Otherwise the method falls through to ReplyNo.
                 if (odm.ResourcesInvolved < me.MineralStock)
                 {
                     Console.WriteLine(me.Name + " replies yes because of more than one war");
                     return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                 }
             }
             return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
        }
        /// <summary>
        /// The first contact has been made.
        /// </summary>
        /// <param name="me">Player doing the contact.</param>
         private static GameLogic.Diplomacy.DiplomaticMessage FirstContact(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Always answers a first contact with a Greeting, which ImContacted in turn answers
            // with no reply.
            return odm.Reply(GameLogic.Diplomacy.MessageTypes.Greeting);
        }
        /// <summary>
        /// Got some resources from a diplomatic intercation.
        /// </summary>
        /// <param name="me">Player asked for resources.</param>
        /// <param name="odm">Diplomatic message with information about the other player and amount recived.</param>
        /// <returns></returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyGiveResources(GameLogic.Player me,GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Gifts are simply thanked, and nothing about the player's own state changes here.
            return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyThanks);
        }
        /// <summary>
        /// Another civ has declared war on this civ, accept it.
        /// </summary>
        /// <param name="me">Penalized player</param>
        /// <param name="odm">DiplomaticMessage containg information about sender of the message.</param>
        /// <returns></returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyDeclareWar(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // State changes and SetWar happen only when WarSM is in PeaceState. A player already
            // at war just acknowledges, and SetWar is not called for this sender.
            if (me.WarSM.CurrentState is StateMachine.States.PeaceState)
            {
                me.WarSM.ChangeState(StateMachine.States.WarState.GetInstance(me.Index));
                me.StrategicSM.ChangeState(StateMachine.States.DefenciveState.GetInstance(me.Index));
                Console.WriteLine(odm.Sender.Name + " delclares war on " + me.Name);

                me.KnowledgeBase.SetWar(odm.Sender);
                
            }
            return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyOk);
        }

        /// <summary>
        /// A negotiation failure has occured. Act according to the situation.
        /// </summary>
        /// <param name="me">Player that got a negative answer.</param>
        /// <param name="odm">DiplomaticMessage containing sender information.</param>
        /// <returns></returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheySayNo(GameLogic.Player me,GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Looks at the message this reply answers. Only a refused war threat starts a war and
            // turns the player aggressive, and every other refusal is ignored.
            if (odm.Parent.Type == GameLogic.Diplomacy.MessageTypes.ThreathenWar)
            {
                me.WarSM.ChangeState(StateMachine.States.WarState.GetInstance(me.Index));
                me.StrategicSM.ChangeState(StateMachine.States.AgressiveState.GetInstance(me.Index));
            }
            return null;
        }
        /// <summary>
        /// A Thread or pact message has been accepted.Act according to the situation.
        /// </summary>
        /// <param name="me">Player to act.</param>
        /// <param name="odm">DiplomaticMessage contains the sender information.</param>
        /// <returns>null if no reply is required, else a DiplomaticMessage.</returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheySayYes(GameLogic.Player me,GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Only an accepted peace request matters. Wars with other players are counted, and
            // WarSM returns to PeaceState only when the count is 0.
            if (odm.Parent.Type == GameLogic.Diplomacy.MessageTypes.AskDeclarePeace)
            {
                int iAmAtWarWith = 0;
                foreach (GameLogic.Player p in modInitiate.ActivePlayers.Values)
                {
                    if (me != p)
                        if (me.KnowsPlayer(p) || p != odm.Sender)
                            if (me.IsAtWar(p))
                                iAmAtWarWith++;
                }
                if (iAmAtWarWith == 0)
                {
                    if (me.WarSM.CurrentState is StateMachine.States.WarState)
                        me.WarSM.ChangeState(StateMachine.States.PeaceState.GetInstance(me.Index));
                }
                Console.WriteLine(me.Name + " has declared peace with " + odm.Sender);
            }
            return null;
        }
        /// <summary>
        /// A civilization has asked this player for some form of Pact.
        /// </summary>
        /// <param name="me">Player being asked for the pacts.</param>
        /// <param name="odm">DiplomaticMessage containing the sender and what type of pact.</param>
        /// <returns>The answer to the question in the form of a DiplomaticMessage.</returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyAskForPact(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Pact requests are answered by ReplyNeedPact.
            return ReplyNeedPact(me, odm);
        }

        /// <summary>
        /// Responds to a threat to end a pact. It only gives an answer when this player's pact of
        /// the named type with the sender has TurnsLeft below 1. If TurnsLeft is 1 or more, or the
        /// pact type matches no branch, it returns null and no reply is sent.
        /// </summary>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyThreatenToEndPact(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            FuzzyVariables fuv = new FuzzyVariables();
            float strength = fuv.GetMilitaryPower(me, odm.Sender);
            float wealth = fuv.GetWealthStatus(me, odm.Sender);
            if (odm.Pact == GameLogic.Diplomacy.PactTypes.Alliance)
            {
                if (me.Diplomacy.GetPact(odm.Sender, GameLogic.Diplomacy.PactTypes.Alliance).TurnsLeft < 1)
                {
                    // Alliance: standing above 20 with a military score strictly between -0.2 and
                    // 0.2 gives a yes. A narrower band of ±0.1 with standing above 15 gives a
                    // counter-proposal.
                    if (me.GetStanding(odm.Sender) > 20 && strength > -0.2f && strength < 0.2)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (me.GetStanding(odm.Sender) > 15 && strength > -0.1f && strength < 0.1)
                    {
                        int amm = GetSuitableCostAmount(me, odm.Sender);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.CombinedForces)
            {
                if (me.Diplomacy.GetPact(odm.Sender, GameLogic.Diplomacy.PactTypes.CombinedForces).TurnsLeft < 1)
                {
                    // CombinedForces: needs standing above 20 and more than two common friends to
                    // accept, or only standing above 12 to counter.
                    if (me.GetStanding(odm.Sender) > 20 && me.GetCommonFriends(odm.Sender).Count > 2)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (me.GetStanding(odm.Sender) > 12)
                    {
                        int amm = GetSuitableCostAmount(me, odm.Sender);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.Trade)
            {
                if (me.Diplomacy.GetPact(odm.Sender, GameLogic.Diplomacy.PactTypes.Trade).TurnsLeft < 1)
                {
                    // The bands overlap, so the first one wins. A wealth score of 0.3 gives yes,
                    // and -0.3 falls into the second band and gives a counter-proposal. Scores of
                    // 0.5 or more, or -0.5 or less, give no.
                    if (wealth > -0.1f && wealth < 0.5f)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (wealth > -0.5f && wealth < 0.2f)
                    {
                        int amm = GetSuitableCostAmount(me, odm.Sender);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.NonAggression)
            {
                // NonAggression threats are answered only while the two players are at war.
                if (me.Diplomacy.GetPact(odm.Sender, GameLogic.Diplomacy.PactTypes.NonAggression).TurnsLeft < 1 && me.IsAtWar(odm.Sender))
                {
                    if (me.GetStanding(odm.Sender) > 20)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (me.GetStanding(odm.Sender) > 10 && me.GetCommonFriends(odm.Sender).Count > 2)
                    {
                        int amm = GetSuitableCostAmount(me, odm.Sender);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
            }

            // Also reached when the pact type matches none of the four branches.
            return null;
        }

        #region Threathen/demand minerals to start war.

        /// <summary>
        /// Answers a war threat or mineral demand from the sender.
        /// </summary>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyThreatenToStartWar(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            FuzzyVariables fuv = new FuzzyVariables();
            float strength = fuv.GetMilitaryPower(me, odm.Sender);
            float wealth = fuv.GetWealthStatus(me, odm.Sender);
            // A military score above 0.2 refuses, switching this player to defensive and WarState
            // before replying.
            if (strength > 0.2f)
            {
                me.StrategicSM.ChangeState(StateMachine.States.DefenciveState.GetInstance(me.Index));
                me.WarSM.ChangeState(StateMachine.States.WarState.GetInstance(me.Index));
                return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
            }
            else if (strength < 0.2f && strength > -0.2f || odm.ResourcesInvolved > me.MineralStock)
            {
                // A score strictly inside ±0.2, or a demand above the mineral stock, counters with
                // an amount derived from the demanded amount. A score at or below -0.2, or exactly
                // 0.2, with an affordable demand is accepted.
                int amm =  GetSuitableReplyAmount(me, odm);
                return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
            }
            else
                return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
        }
        /// <summary>
        /// This player is being proposed with new terms, deceide what to do with it.
        /// </summary>
        /// <param name="me">Player that is being proposed with a new term.</param>
        /// <param name="odm">Original DiplomaticMessage containing the original sender and information.</param>
        /// <returns>The DiplomaticMessage showing what the player want to reply.</returns>
        private static GameLogic.Diplomacy.DiplomaticMessage TheyNegotiate(GameLogic.Player me,GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // The contact is recorded here as well as in ImContacted.
            me.KnowledgeBase.SetContacted(odm.Sender);
            // Only counter-proposals whose parent message carries resources are considered. Any
            // other counter-proposal returns null.
            if (odm.Parent.ResourcesInvoled())
            {
                FuzzyVariables fuv = new FuzzyVariables();
                float strength = fuv.GetMilitaryPower(me, odm.Sender);
                float wealth = fuv.GetWealthStatus(me, odm.Sender);

                // The decision depends on what the chain of messages was first about, found by
                // DiploMessageHandler.FindOriginalGoal, not on the message just received.
                DiplomaticMessage original = DiploMessageHandler.FindOriginalGoal(odm);
                if (original.Pact == GameLogic.Diplomacy.PactTypes.Alliance)
                {
                    // Each yes also requires the proposed amount to be within this player's
                    // mineral stock. The counter bands have no such check, but
                    // GetSuitableReplyAmount caps its amount at the stock.
                    if (me.GetStanding(odm.Sender) > 20 && strength > -0.2f && strength < 0.2 && odm.ResourcesInvolved <= me.MineralStock)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (me.GetStanding(odm.Sender) > 15 && strength > -0.1f && strength < 0.1)
                    {
                        int amm = GetSuitableReplyAmount(me, odm);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
                else if (original.Pact == GameLogic.Diplomacy.PactTypes.CombinedForces)
                {
                    if (me.GetStanding(odm.Sender) > 20 && odm.ResourcesInvolved <= me.MineralStock)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (me.GetStanding(odm.Sender) > 12)
                    {
                        int amm = GetSuitableReplyAmount(me, odm);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
                else if (original.Pact == GameLogic.Diplomacy.PactTypes.Trade)
                {
                    if (wealth > -0.1f && wealth < 0.5f && odm.ResourcesInvolved <= me.MineralStock)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (wealth > -0.5f && wealth < 0.2f)
                    {
                        int amm = GetSuitableReplyAmount(me, odm);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
                else if (original.Pact == GameLogic.Diplomacy.PactTypes.NonAggression)
                {
                    // NonAggression, like the war threat below, accepts a military score in (-0.1,
                    // 0.5) and counters in (-0.5, 0.2) when that first band fails. So a score of
                    // -0.3 counters, and 0.6 refuses.
                    if (strength > -0.1f && strength < 0.5f && odm.ResourcesInvolved <= me.MineralStock)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (strength > -0.5f && strength < 0.2f)
                    {
                        int amm = GetSuitableReplyAmount(me, odm);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
                else if (original.Type == GameLogic.Diplomacy.MessageTypes.ThreathenWar)
                {
                    if (strength > -0.1f && strength < 0.5f && odm.ResourcesInvolved <= me.MineralStock)
                    {
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                    }
                    else if (strength > -0.5f && strength < 0.2f)
                    {
                        int amm = GetSuitableReplyAmount(me, odm);
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition, amm);
                    }
                    else
                        return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
                }
            }
            // Also returned when the original goal matches none of the branches above.
            return null;
        }

        #endregion

        #region Ask pacts or threat to ask for pact.

        #region Alliance/trade agreements.

        #region asking
        /// <summary>
        /// Queues at most one pact request. The contacted flag is set once a message goes out, or
        /// up front when a negotiation with withPlayer is already open, and every later branch is
        /// then skipped.
        /// </summary>
        private static void AskForPact(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            FuzzyVariables fuv = new FuzzyVariables();

            float strength = fuv.GetMilitaryPower(me, withPlayer);
            float exp = fuv.GetExpansionStatus(me, withPlayer);
            float scie = fuv.GetScienceStatus(me, withPlayer);
            float wealth = fuv.GetWealthStatus(me, withPlayer);
            int sortByStr = me.Diplomacy.NumberOfPacts(withPlayer.Index);
            bool contacted = false;
            if (me.Diplomacy.CurrentlyNegotiating(withPlayer))
            {
                contacted = true;
            }
            // Tried first: a Trade pact when the wealth score lies strictly between -0.2 and 0.2.
            if (!me.Diplomacy.HasPactWith(withPlayer.Index, GameLogic.Diplomacy.PactTypes.Trade) && !contacted)
            {
                if ( wealth > -0.2f && wealth < 0.2f)
                {
                    modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.Trade)));
                    contacted = true;
                    me.KnowledgeBase.SetContacted(withPlayer);
                }
            }
            if (!me.Diplomacy.HasPactWith(withPlayer.Index, GameLogic.Diplomacy.PactTypes.CombinedForces) && !contacted)
            {
                // Tried next: CombinedForces, needing standing above 25. With standing 28 and
                // wealth 0.5, Trade is skipped and this request is sent.
                if ( me.GetStanding(withPlayer) > 25)
                {
                    modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.CombinedForces)));
                    contacted = true;
                    me.KnowledgeBase.SetContacted(withPlayer);
                }
            }
            if (!me.Diplomacy.HasPactWith(withPlayer.Index, GameLogic.Diplomacy.PactTypes.Alliance) && !contacted)
            {
                // Tried last: Alliance, needing standing above 30 and a military score strictly
                // inside ±0.2.
                if (me.GetStanding(withPlayer) > 30  && strength > -0.2f && strength < 0.2)
                {
                    modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.Alliance)));
                    contacted = true;
                    me.KnowledgeBase.SetContacted(withPlayer);
                }
            }
        }

        /// <summary>
        /// Checks Trade, then CombinedForces, then Alliance, and queues one message for the first
        /// pact held whose TurnsLeft is below 1. If none qualifies, nothing is sent and no contact
        /// is recorded.
        /// </summary>
        private static void AskForEndPact(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            FuzzyVariables fuv = new FuzzyVariables();
            float strength = fuv.GetMilitaryPower(me, withPlayer);
            float exp = fuv.GetExpansionStatus(me, withPlayer);
            float scie = fuv.GetScienceStatus(me, withPlayer);
            float wealth = fuv.GetWealthStatus(me, withPlayer);

            if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.Trade) && 
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.Trade).TurnsLeft < 1)
            {
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.EndPact, GameLogic.Diplomacy.PactTypes.Trade)));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
            else if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.CombinedForces) && 
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.CombinedForces).TurnsLeft < 1)
            {
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.CombinedForces)));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
            else if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.Alliance) && 
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.Alliance).TurnsLeft < 1)
            {
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.Alliance)));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
        }
        #endregion
        #region Offering minerals

        private static void OfferMinerals(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            // The amount is based on withPlayer's credits income, scaled by the wealth comparison.
            int amm = GetSuitableCostAmount(me, withPlayer);
            modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.GiveResources),amm));
            me.KnowledgeBase.SetContacted(withPlayer);

        }
        #endregion

        #region Ask for peace
        /// <summary>
        /// Unlike AskForNAPact, this queues the NonAggression request without checking for an open
        /// negotiation or an ongoing war.
        /// </summary>
        private static void AskForPeace(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            Console.WriteLine(me.Name + " is asking " + withPlayer.Name + " for peace");
            modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.NonAggression)));
            me.KnowledgeBase.SetContacted(withPlayer);
        }
        #endregion

        #region Threaten to end pact

        /// <summary>
        /// Same pact order and TurnsLeft rule as AskForEndPact, but the queued message is a threat
        /// carrying an amount from GetSuitableCostAmount.
        /// </summary>
        private static void ThreatenToEndPact(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            FuzzyVariables fuv = new FuzzyVariables();

            float strength = fuv.GetMilitaryPower(me, withPlayer);
            float exp = fuv.GetExpansionStatus(me, withPlayer);
            float scie = fuv.GetScienceStatus(me, withPlayer);
            float wealth = fuv.GetWealthStatus(me, withPlayer);
            if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.Trade) &&
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.Trade).TurnsLeft < 1)
            {
                int amm = GetSuitableCostAmount(me, withPlayer);
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.ThreathenEndPact, GameLogic.Diplomacy.PactTypes.Trade), amm));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
            else if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.CombinedForces) &&
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.CombinedForces).TurnsLeft < 1)
            {
                int amm = GetSuitableCostAmount(me, withPlayer);
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.ThreathenEndPact, GameLogic.Diplomacy.PactTypes.CombinedForces), amm));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
            else if (me.Diplomacy.HasPactWith(withPlayer, GameLogic.Diplomacy.PactTypes.Alliance) &&
                me.Diplomacy.GetPact(withPlayer, GameLogic.Diplomacy.PactTypes.Alliance).TurnsLeft < 1)
            {
                int amm = GetSuitableCostAmount(me, withPlayer);
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.ThreathenEndPact, GameLogic.Diplomacy.PactTypes.Alliance), amm));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
        }
        #endregion

        #region Demand minerals

        /// <summary>
        /// Queues a war threat priced by GetSuitableCostAmount. A refusal later starts a war
        /// through TheySayNo.
        /// </summary>
        private static void DemandMinerals(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            int amm = GetSuitableCostAmount(me, withPlayer);
            modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.ThreathenWar),amm));
            me.KnowledgeBase.SetContacted(withPlayer);
        }
        #endregion 
        #region Declare War
        public static void DeclareWar(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            // A NonAggression pact blocks the declaration entirely. Nothing is sent, and the war
            // state does not change.
            if (!me.Diplomacy.HasPactWith(withPlayer.Index, GameLogic.Diplomacy.PactTypes.NonAggression))
            {
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                    new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.DeclareWar)));
                // States change only when coming from peace. A player already at war keeps its
                // current strategic state.
                if (me.WarSM.CurrentState is StateMachine.States.PeaceState)
                {
                    me.WarSM.ChangeState(StateMachine.States.WarState.GetInstance(me.Index));
                    me.StrategicSM.ChangeState(StateMachine.States.AgressiveState.GetInstance(me.Index));
                }
                // Recorded after the message is queued, so the knowledge base notes the war even
                // if WarSM was already in WarState.
                me.KnowledgeBase.SetWar(withPlayer);
            }
            // Contact is recorded even when the pact blocked the declaration.
            me.KnowledgeBase.SetContacted(withPlayer);
        }
        #endregion

        #region Threathen to start war
        /// <summary>
        /// Sends the same kind of message as DemandMinerals and also logs the two races to the
        /// console.
        /// </summary>
        private static void ThreatenToStartWar(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            int amm = GetSuitableCostAmount(me,withPlayer);
            modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.ThreathenWar),amm));
            me.KnowledgeBase.SetContacted(withPlayer);
            Console.WriteLine(" " + me.Race + " threaten " + withPlayer.Race);
        }

        #endregion
        #endregion
        #endregion

        #region Answering players request.
        /// <summary>
        /// Another player is asking for some type of pact. 
        /// </summary>
        /// <param name="me">Player to reply for..</param>
        /// <param name="odm">DiplomaticMessage to work on.</param>
        /// <returns>DiplomaticMessage containing the reply.</returns>
        private static GameLogic.Diplomacy.DiplomaticMessage ReplyNeedPact(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            // Every branch works from how the sender compares on military, wealth and standing.
            FuzzyVariables fuv = new FuzzyVariables();
            float strength = fuv.GetMilitaryPower(me, odm.Sender);
            float exp = fuv.GetExpansionStatus(me, odm.Sender);
            float scie = fuv.GetScienceStatus(me, odm.Sender);
            float wealth = fuv.GetWealthStatus(me, odm.Sender);
            if (odm.Pact == GameLogic.Diplomacy.PactTypes.Trade)
            {
                me.KnowledgeBase.SetContacted(odm.Sender);
                // Trade: wealth within ±0.2 accepts, within ±0.5 counters, and anything else
                // refuses. A score of 0.3 gives a counter-proposal.
                if (wealth > -0.2 && wealth < 0.2)
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                else if (wealth > -0.5 && wealth < 0.5)
                {
                    int amm = GetSuitableCostAmount(me, odm.Sender);
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                }
                else
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.CombinedForces)
            {
                me.KnowledgeBase.SetContacted(odm.Sender);
                // CombinedForces depends only on standing: above 20 accepts, 13 to 20 counters,
                // and 12 or below refuses.
                if (me.GetStanding(odm.Sender) > 20)
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                else if (me.GetStanding(odm.Sender) > 12)
                {
                    int amm = GetSuitableCostAmount(me, odm.Sender);
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                }
                else
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.NonAggression)
            {
                // A NonAggression request is treated as a peace request. TheyAskForPeace does not
                // record the contact again, since ImContacted already did.
                return TheyAskForPeace(me, odm);
            }
            else if (odm.Pact == GameLogic.Diplomacy.PactTypes.Alliance)
            {
                me.KnowledgeBase.SetContacted(odm.Sender);
                // Alliance needs a military score strictly inside ±0.2 both to accept (standing
                // above 25) and to counter (standing above 20). Any other case refuses.
                if (me.GetStanding(odm.Sender) > 25 && strength > -0.2 && strength < 0.2)
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyYes);
                else if (me.GetStanding(odm.Sender) > 20 && strength > -0.2 && strength < 0.2)
                {
                    int amm = GetSuitableCostAmount(me, odm.Sender);
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNewPropersition,amm);
                }
                else
                    return odm.Reply(GameLogic.Diplomacy.MessageTypes.ReplyNo);
            }
            // Reached only for a pact type none of the branches handle, and no reply is sent.
            return null;
        }
        #endregion

        #endregion

        #region Helper functions

        /// <summary>
        /// Determine a suitable value for the cost
        /// </summary>
        /// <param name="me">Player</param>
        /// <param name="withPlayer">Player/Target of the interaction.</param>
        /// <returns>An integer with the suitable ammount.</returns>
        private static int GetSuitableCostAmount(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            int amm = 0;
            FuzzyVariables fuv = new FuzzyVariables();
            float wealth = fuv.GetWealthStatus(me, withPlayer);

            // The multiplier on withPlayer's credits income depends on the wealth sign. For zero
            // it is 3 plus Next(1, 3), for positive 1 plus Next(1, 5), and for negative 5 plus
            // Next(1, 5). With income 40, negative wealth and a draw of 2, the amount is 40 × 7 =
            // 280. An income of 0 always gives 0.
            if (wealth == 0)
                      amm = (withPlayer.CreditsIncome * (3 + modInitiate.Random.Next(1, 3)));
            else if (wealth > 0)
                amm = (withPlayer.CreditsIncome) * (1 + modInitiate.Random.Next(1,5));
            else
                amm = withPlayer.CreditsIncome * (5 + modInitiate.Random.Next(1, 5));

            return amm;

        }

        /// <summary>
        /// Computes a counter amount from the amount in the incoming message.
        /// </summary>
        private static int GetSuitableReplyAmount(GameLogic.Player me, GameLogic.Diplomacy.DiplomaticMessage odm)
        {
            int suitableAmount = 0;
            int desired = odm.ResourcesInvolved;
            FuzzyVariables fuv = new FuzzyVariables();
            float wealth = fuv.GetWealthStatus(me, odm.Sender);
            if (wealth >= 0)
            {
                // With a wealth score of 0 or more, the base is desired plus 99. A request for 200
                // gives 299.
                int ratio = (100 + desired) - 1;
                int relations = me.Diplomacy.NumberOfPacts(odm.Sender.Index) + 1;
                // relations is the pact count plus 1, and the low bound of the draw grows as it
                // rises. With 299 and one pact, 299 / 8 = 37, so the draw comes from Next(137,
                // 399), and a draw of 200 yields 99.
                suitableAmount = ratio - modInitiate.Random.Next(100 + (ratio / (10 - relations)), 100 + ratio);
            }
            else
            {
                int ratio = desired;
                int relations = me.Diplomacy.NumberOfPacts(odm.Sender.Index) + 1;
                // For negative wealth the base is the desired amount itself. With 200 and no
                // pacts, 200 / 9 = 22 and the draw comes from Next(122, 300). A draw of 150 gives
                // 50.
                suitableAmount = ratio - modInitiate.Random.Next(100 + (ratio / (10 - relations)), 100 + ratio);
            }
            // The amount is capped at this player's mineral stock.
            return Math.Min(me.MineralStock, suitableAmount);
        }
        #endregion

        #region Non aggression pacts
        private static void AskForNAPact(GameLogic.Player me, GameLogic.Player withPlayer)
        {
            // Sends only while the two players are at war and no negotiation with withPlayer is
            // already open, so repeated calls in one turn queue at most one request as long as the
            // first opens a negotiation.
            if (!me.Diplomacy.CurrentlyNegotiating(withPlayer) && me.IsAtWar(withPlayer))
            {
                modInitiate.ContactMessages.Add(DiploMessageHandler.CreateAIAskMessage(withPlayer, me,
                        new GameLogic.Diplomacy.MessageType(GameLogic.Diplomacy.MessageTypes.AskPact, GameLogic.Diplomacy.PactTypes.NonAggression)));
                me.KnowledgeBase.SetContacted(withPlayer);
            }
        }
        #endregion
    }
}
