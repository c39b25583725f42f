using System;
using System.Collections.Generic;
using LostEmpire.AI;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Stories;
using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire
{
    /// <summary>
    /// The turn: in single player it runs on the turn thread (NewStarmap.changeTurn), in a network
    /// game on the host once every client's commands are in. Scanning and the galaxy's maximum
    /// stats are also rebuilt after a load and on the clients.
    /// </summary>
    static class modTurnCalc
    {
        /// <summary>
        /// One turn, in this order: the new turn number (this turn's news are stamped with it),
        /// the messages and negotiations of the turn that ended, the AI's orders, the fleets' moves
        /// (explorers pick their next system, colony fleets settle where they arrive), the battles
        /// where enemies meet, the empires' turns (stocks, research, leaders, diplomacy), the
        /// systems' turns (build queues, defenses, growth), scanning, missions, tutorials,
        /// victory, the news. turnCalc_End reaches the starmap on its own thread.
        /// </summary>
        public static void TurnCalc()
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.turnCalc_Begin, null);
            modInitiate.battlesThisTurn.Clear();
            modInitiate.TurnNo++;
            if (modInitiate.CurrentPlayer != null && modInitiate.CurrentPlayer.Capital != null)
                modGam.InitNextTurnsVariables(modInitiate.CurrentPlayerID);
            else
                modInitiate.News.Clear();

            List<ContactMessage> messages = modInitiate.ContactMessages;
            modInitiate.ContactMessages = new List<ContactMessage>();
            DiploMessageHandler.CalculateDiplomacy(messages);
            MinorRaceMessageHandler.CalculateMessages(messages);
            // The Immortals' messages (missions, alliances, rewards, war) reach the empire they are for.
            foreach (ContactMessage message in messages)
                if (message is GameLogic.Missions.Messages.MissionMessage && message.Reciever.Active == PlayerType.Human)
                    message.Reciever.Messages.Enqueue(message);
            InfluenceActions.CalculateDiplomaticActions();

            AIcontroller2.AIController.CalcComputerAI();

            MoveFleets();
            DoBattles();

            foreach (Player player in new List<Player>(modInitiate.players))
            {
                if (player != null && player.Active != PlayerType.Dead && player.Active != PlayerType.Inactive)
                    player.TurnUpdate();
            }
            UpdateSystems();

            DoFleetandStarScanning();
            CalcMaxStats();

            if (modInitiate.MissionManager != null)
                modInitiate.MissionManager.TurnUpdate();
            if (GameData.tutorialManager != null)
                GameData.tutorialManager.TurnUpdate();

            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                star.TurnRenderOptimaization();
            }
            modInitiate.VictoryConditionManager.TurnUpdate();
            modNews.FindThisTurnsNewsItems();

            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.turnCalc_End, null);
        }

        #region fleets

        /// <summary>
        /// Every fleet moves its turn's way. An explorer without a way left heads for the nearest
        /// system its owner has not scanned; a colony fleet that has arrived settles the system; an
        /// empire's fleet that stands at an artifact finds its story.
        /// </summary>
        private static void MoveFleets()
        {
            foreach (Fleet fleet in new List<Fleet>(modInitiate.Fleets.Values))
            {
                if (fleet.ShipCount == 0 || fleet.Owner == null)
                    continue;
                if (fleet.Order == FleetOrders.Explore && fleet.WayPoints.Count == 0)
                {
                    List<PlanetarySystem> unscanned = AnalysisAI.GetUnscannedPlanets(fleet.Owner, fleet);
                    if (unscanned.Count > 0)
                        fleet.SetWayPoint(unscanned[0].Position, true, true);
                    else
                        fleet.Order = FleetOrders.MoveTo;
                }
                fleet.Move();
                FindArtifact(fleet);
                if (fleet.Order == FleetOrders.Colonize && fleet.WayPoints.Count == 0)
                    SettleColony(fleet);
            }
            foreach (Fleet fleet in new List<Fleet>(modInitiate.Fleets.Values))
            {
                fleet.TurnUpdate();
            }
        }

        /// <summary>
        /// The story of the artifact goes to the fleet's empire (its news, story and research
        /// points); the system has no artifact left.
        /// </summary>
        private static void FindArtifact(Fleet fleet)
        {
            PlanetarySystem system = fleet.AtPlanetarySystem;
            if (system == null || system.storyID < 0 || (fleet.Owner.Active != PlayerType.Human && fleet.Owner.Active != PlayerType.AI))
                return;
            PlayerStory story = new PlayerStory();
            story.storyID = system.storyID;
            story.systemID = system.Index;
            story.type = (storyTypes)system.storyType;
            system.storyID = -1;
            fleet.Owner.playerStories.addPlayerStory(story, GameData.storyManager);
        }

        private static void SettleColony(Fleet fleet)
        {
            PlanetarySystem system = fleet.AtPlanetarySystem;
            Player owner = fleet.Owner;
            if (system == null || system.IsColonized || (system.Owner != null && system.Owner != owner) || !system.Inhabitable(owner))
                return;
            foreach (Ship ship in fleet)
            {
                if (ship.HullDesign.HullClass == HullClasses.Colonyship)
                {
                    system.Colonize(owner, ship);
                    fleet.RemoveShip(ship);
                    PlanetarySystem.InitColony(system, owner.Index);
                    fleet.Order = FleetOrders.MoveTo;
                    if (fleet.ShipCount == 0)
                        Fleet.KillFleet(fleet);
                    return;
                }
            }
        }

        #endregion

        #region battles

        /// <summary>
        /// Fleets of players at war that end their moves in each other's orbit range fight, the
        /// fleet that moved attacking. A fleet ordered to invade or bombard that stands at an enemy
        /// system attacks the system. Ground battles go on; a won one takes the system.
        /// </summary>
        private static void DoBattles()
        {
            foreach (Fleet attacker in new List<Fleet>(modInitiate.Fleets.Values))
            {
                if (!IsOnMap(attacker))
                    continue;
                foreach (Fleet defender in modInitiate.QuadTree.GetItemsInRange<Fleet>(new BoundingSphere(attacker.Position, modInitiate.FleetOrbitRange)))
                {
                    if (!IsOnMap(attacker))
                        break;
                    // Each pair fights once: from the fleet with the lower index.
                    if (defender.Index <= attacker.Index || !IsOnMap(defender) || defender.Owner == attacker.Owner || !AtWar(attacker.Owner, defender.Owner))
                        continue;
                    // The fleet that stood still defends.
                    bool attackerMoved = attacker.Position != attacker.OldPos || defender.Position == defender.OldPos;
                    Fight(attacker.AtPlanetarySystem, attackerMoved ? defender : attacker, attackerMoved ? attacker : defender, false);
                }
                if (!IsOnMap(attacker))
                    continue;
                PlanetarySystem system = attacker.AtPlanetarySystem;
                if (system != null && system.IsColonized && system.Owner != null && system.Owner != attacker.Owner && AtWar(attacker.Owner, system.Owner)
                    && (attacker.Order == FleetOrders.Invade || attacker.Order == FleetOrders.OrbitalBombardment))
                {
                    Fight(system, null, attacker, attacker.Order == FleetOrders.OrbitalBombardment);
                }
            }

            foreach (GroundBattle groundBattle in modInitiate.GroundBattles)
            {
                if (!groundBattle.Active)
                    continue;
                groundBattle.Update();
                if (!groundBattle.Active)
                {
                    PlanetarySystem system = groundBattle.System;
                    Player attacker = modInitiate.players[groundBattle.Attacker.ID];
                    system.AttackingArmy = null;
                    if (groundBattle.AttackersWon && attacker != null && attacker.Active != PlayerType.Dead)
                        CapturePlanet(system, attacker);
                }
            }
        }

        private static bool IsOnMap(Fleet fleet)
        {
            return fleet.ShipCount > 0 && modInitiate.Fleets.ContainsKey(fleet.Index) && fleet.Owner != null;
        }

        /// <summary>
        /// An Immortal decides war for itself; an empire asks its diplomacy (minor races are at war
        /// with everyone).
        /// </summary>
        private static bool AtWar(Player a, Player b)
        {
            if (a is Immortal)
                return a.IsAtWar(b);
            if (b is Immortal)
                return b.IsAtWar(a);
            if (a.Index >= modInitiate.maxPlayers && b.Index >= modInitiate.maxPlayers && !(a is MinorRace) && !(b is MinorRace))
                return false;
            return a.IsAtWar(b);
        }

        /// <summary>
        /// One battle through the BattleCalculator, which records it (battleCalculator_BattleFinished
        /// reaches the starmap's list of this turn's battles). Emptied fleets leave the map; a
        /// captured planet changes hands.
        /// </summary>
        private static void Fight(PlanetarySystem system, Fleet defender, Fleet attacker, bool bombard)
        {
            BattleRecorder recorder;
            GroundBattle groundBattle;
            BattleResult result = modInitiate.BattleCalculator.CalculateBattle(system, defender, attacker, bombard, out recorder, out groundBattle);
            if (recorder != null)
                modInitiate.Battles.Add(recorder);
            if (groundBattle != null)
                modInitiate.GroundBattles.Add(groundBattle);
            if (result == BattleResult.CapturedPlanet && system != null)
                CapturePlanet(system, attacker.Owner);
            if (defender != null && defender.ShipCount == 0)
                Fleet.KillFleet(defender);
            if (attacker.ShipCount == 0)
                Fleet.KillFleet(attacker);
        }

        private static void CapturePlanet(PlanetarySystem system, Player conqueror)
        {
            Player loser = system.Owner;
            SystemTypes oldType = system.SystemType;
            system.Owner = conqueror;
            if (loser != null)
                loser.SystemEliminated(oldType, system, conqueror);
        }

        #endregion

        #region systems

        /// <summary>
        /// Each colony of a living owner: the build queue spends the owner's minerals with the
        /// system's construction capacity, the defenses grow, the population grows towards what
        /// the system can house, terraforming goes on, fortresses protect their neighbours.
        /// </summary>
        private static void UpdateSystems()
        {
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                Player owner = system.Owner;
                if (!system.IsColonized || owner == null || owner.Active == PlayerType.Dead)
                    continue;
                if (system.BuildQueue != null)
                    owner.MineralStock = system.BuildQueue.TurnUpdate(owner.MineralStock, system.ConstructionCapacity);
                if (system.PlanetaryDefense != null)
                    system.PlanetaryDefense.TurnUpdate();
                int maxPopulation = system.MaxPopulation(owner);
                if (system.Population < maxPopulation)
                    system.Population = Math.Min(maxPopulation, system.Population + system.PopulationGrowth);
                system.Terraform();
                system.CalculateProtectedSystems();
            }
        }

        #endregion

        #region scanning and stats

        /// <summary>
        /// What each player sees: its own systems and fleets; with the deep-space range of its
        /// colonies and fleets the fleets around them, with the communications range the systems
        /// around them (a colony scans like one scanner of its owner's level); its spies' finds.
        /// Seeing a system lasts, seeing a fleet only while it is in range.
        /// </summary>
        public static void DoFleetandStarScanning()
        {
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                for (int p = 0; p < fleet.Scanned.Length; p++)
                    fleet.Scanned[p] = p == fleet.ownerID;
            }
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                Player owner = system.Owner;
                if (owner == null || owner.Active == PlayerType.Dead)
                    continue;
                system.Scanned[owner.Index] = true;
                if (system.IsColonized)
                {
                    float scientists = owner.Administration.LeaderBonus(LeaderPositions.Scienctist);
                    system.DSScannerRange = (int)(owner.SciElectronics[Sci_Electronics.DeepSpaceScanner].Effect.Effectiveness * scientists);
                    system.CSScannerRange = (int)(owner.SciElectronics[Sci_Electronics.CommunicationsScanner].Effect.Effectiveness * scientists);
                }
                Scan(owner, system.Position, system.DSScannerRange, system.CSScannerRange);
            }
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                Player owner = fleet.Owner;
                if (owner == null || owner.Active == PlayerType.Dead)
                    continue;
                PlanetarySystem at = fleet.AtPlanetarySystem;
                if (at != null)
                    at.Scanned[owner.Index] = true;
                Scan(owner, fleet.Position, fleet.DSRange, fleet.CSRange);
            }
            foreach (Player player in modInitiate.players)
            {
                if (player != null && player.Active != PlayerType.Dead && player.Diplomacy != null)
                    player.Diplomacy.PerformSpyScans();
            }
        }

        private static void Scan(Player scanner, Microsoft.DirectX.Vector3 position, int deepSpaceRange, int communicationsRange)
        {
            if (deepSpaceRange > 0)
            {
                foreach (Fleet fleet in modInitiate.QuadTree.GetItemsInRange<Fleet>(new BoundingSphere(position, deepSpaceRange)))
                    fleet.Scanned[scanner.Index] = true;
            }
            if (communicationsRange > 0)
            {
                foreach (PlanetarySystem system in modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(position, communicationsRange)))
                    system.Scanned[scanner.Index] = true;
            }
        }

        /// <summary>
        /// The galaxy's largest values, the full scale of the stat bars: resources of every system,
        /// improvements, population, construction, defense and development of the colonies (what
        /// they have or can hold), the strongest fleet.
        /// </summary>
        public static void CalcMaxStats()
        {
            int agriculture = 0, minerals = 0, tradeGoods = 0, construction = 0, bioSpace = 0;
            int farms = 0, mines = 0, spaceYards = 0, tradePorts = 0, biospheres = 0;
            int population = 0, capacity = 0, defense = 0, development = 0, fleetStrength = 0;
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                agriculture = Math.Max(agriculture, system.AgricultureArea);
                minerals = Math.Max(minerals, system.MineralDensity);
                tradeGoods = Math.Max(tradeGoods, system.TradeGoods);
                construction = Math.Max(construction, system.ConstructionMaterials);
                bioSpace = Math.Max(bioSpace, system.SpaceForBioSpheres);
                Player owner = system.Owner;
                if (!system.IsColonized || owner == null)
                    continue;
                farms = Math.Max(farms, Math.Max(system.Farms, system.MaxFarms()));
                mines = Math.Max(mines, Math.Max(system.Mines, system.MaxMines()));
                spaceYards = Math.Max(spaceYards, Math.Max(system.SpaceYards, system.MaxSpaceYards()));
                tradePorts = Math.Max(tradePorts, Math.Max(system.TradePorts, system.MaxTradePorts()));
                biospheres = Math.Max(biospheres, Math.Max(system.Biospheres, system.MaxBiospheres()));
                population = Math.Max(population, Math.Max(system.TotalPopulation, system.MaxTotalPopulation(owner)));
                capacity = Math.Max(capacity, system.ConstructionCapacity);
                if (system.PlanetaryDefense != null)
                    defense = Math.Max(defense, system.PlanetaryDefense.Strength());
                development = Math.Max(development, system.ImprovementScore);
            }
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                fleetStrength = Math.Max(fleetStrength, fleet.FleetStrength);
            }
            modInitiate.MaxGalaxyAggriculturalAreas = agriculture;
            modInitiate.MaxGalaxyMineralDeposits = minerals;
            modInitiate.MaxGalaxyTradeGoods = tradeGoods;
            modInitiate.MaxGalaxyConstructionMaterials = construction;
            modInitiate.MaxGalaxySpaceForBioSpheres = bioSpace;
            modInitiate.MaxGalaxyFarms = farms;
            modInitiate.MaxGalaxyMines = mines;
            modInitiate.MaxGalaxySpaceYards = spaceYards;
            modInitiate.MaxGalaxyTradePorts = tradePorts;
            modInitiate.MaxGalaxyBiospheres = biospheres;
            modInitiate.MaxPopulation = population;
            modInitiate.MaxConstructionCapacity = capacity;
            modInitiate.MaxSystemDefense = defense;
            modInitiate.MaxSystemDevelopment = development;
            modInitiate.MaxFleetStrength = fleetStrength;
        }

        #endregion
    }
}
