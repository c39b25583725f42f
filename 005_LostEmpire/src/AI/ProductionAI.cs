/*
 * Turns a heap of goals into build orders for one computer player. Produce first derives three
 * mineral budgets from the strategic state and counts the player's current fleets and the scout
 * and colony ships already queued, then removes goals one by one and dispatches on goal type.
 * Scout and colony ships are ordered inline, combat ships go through ProduceShip, and planetary
 * defence spends its own budget planet by planet, sometimes calling ProduceStarbase. Budgets and
 * fleet counters are passed by ref and reduced as orders are placed, and ship design works through
 * the shared ShipDesignerAI instance, whose preferred weapon, shield and ignored weapon are set
 * here and then read by the design steps.
 */
using System;
using LostEmpire.GameLogic;
using LostEmpire.AI.Goals;
using LostEmpire.AI;
using LostEmpire.NewStarmapStuff;
using Microsoft.DirectX;
namespace LostEmpire.AI
{
    /// <summary>
    /// Decides what the computer players produce.
    /// </summary>
    internal class ProductionAI
    {
        #region Methods
        /// <summary>
        /// Main player decision algorithm.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="productionQue"></param>
        public static void Produce (Player player, BinaryHeap productionQue)
        {
            // Reused across the switch cases; each case assigns these before reading them.
            BinaryHeap planets;
            HullDesign design = null;
            Fleet fleet;
            
            PlanetarySystem ps;
            // One shared designer instance; ProduceShip and ProduceStarbase change its
            // preferences, which stay set for later goals.
            ShipDesignerAI sdai = ShipDesignerAI.GetInstance();
            // Budget for hull base costs: floor((production + stock) * fraction). Example:
            // production 200, stock 800, fraction 0.25 gives floor(50 + 200) = 250.
            int maxMinerals = (int)Math.Floor((player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsShipConstruction) + (player.MineralStock * player.StrategicSM.CurrentState.MineralsShipConstruction));
            // Same formula with the upgrade fraction; ship orders charge only the cost above the
            // base hull to this budget.
            int mineralsForUpgrades = (int) Math.Floor((player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsShipUpgrades) + (player.MineralStock * player.StrategicSM.CurrentState.MineralsShipUpgrades));
            // Same formula with the improvements fraction; only the planetary defence case spends
            // it.
            int mineralsForPlanetary = (int) Math.Floor((player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsImprovements) + (player.MineralStock * player.StrategicSM.CurrentState.MineralsImprovements));
            
            int numberOfScoutShips = 0;
            int numberOfColonyShips = 0;
            int numberOfDefenceFleets = 0;
            int numberOfAttackFleets = 0;
            int numberOfInvasionFleets = 0;
            
            // The scout and colony totals include ships still in build queues, so the limits below
            // also cover ships already ordered.
            calcNumberOfFleets(player, out numberOfScoutShips, out numberOfColonyShips, out numberOfAttackFleets, out numberOfDefenceFleets, out numberOfInvasionFleets);
            
            
            // Each goal is removed once; a goal whose case declines to build is dropped, not
            // re-queued.
            while(productionQue.Count > 0)
            {
                // Checked before Remove, so once the ship budget is negative the goals not yet
                // processed stay in productionQue. Zero still lets processing continue.
                if (maxMinerals<0) return;
                Goal g = (Goal) productionQue.Remove();
                switch (g.Type)
                {
                    case TacticalAI.Commands.ProduceScoutShip:
                        if (numberOfScoutShips >= player.StrategicSM.CurrentState.MaxScoutShips)
                        break;
                        design = sdai.CreateBaseShip(player, HullClasses.Scout, FleetType.Explore);
                        if (design == null)
                        break;
                        // Skips only when the cost exceeds the budget and either the stock could
                        // cover it or the turn is past 20. Example: budget 100, cost 150, stock
                        // 120, turn 5 gives 150 < 120 false and 5 > 20 false, so the over-budget
                        // scout is still ordered.
                        if (design.BuildCost > maxMinerals && (design.BuildCost < player.MineralStock || modInitiate.TurnNo > 20 ))
                        break;
                        // Candidate planets keyed by the score from GetPlanetsWithBuildQue and
                        // removed in heap order.
                        planets =  GetPlanetsWithBuildQue(player, g);
                        // The first planet whose queue passes the test gets a scout, so one goal
                        // orders at most one scout.
                        while (planets.Count>0)
                        {
                            ps = (PlanetarySystem) planets.Remove();
                            // && binds tighter than ||: accepted if the queue is empty, or if its
                            // first item is another hull class and it holds fewer than 3 items.
                            if (ps.BuildQueue.First == null || (ps.BuildQueue.First.HullDesign.HullClass != design.HullClass && ps.BuildQueue.Length < 3))
                            {
                                // Renames the design and registers it with the player before it is
                                // queued.
                                AddHullDesign(player, design);
                                fleet = Fleet.CreateFleet(player.Index);
                                fleet.FleetType = FleetType.Explore;
                                fleet.Position = ps.GetNewFleetPosition();
                                ps.BuildQueue.OrderShip(design, fleet);
                                numberOfScoutShips++;
                                // Only the base scout cost comes out of the ship budget; the rest
                                // goes to upgrades. Example: BuildCost 120, base 80 leaves
                                // maxMinerals down 80 and mineralsForUpgrades down 40.
                                maxMinerals -= sdai.baseScoutCost;
                                mineralsForUpgrades -= (design.BuildCost - sdai.baseScoutCost);
                                // Leaves only the planet loop; the case ends at the following
                                // break.
                                break;
                            }
                        }
                        
                    // Ends the scout case, whether or not a planet took the ship.
                    break;
                    case TacticalAI.Commands.ProduceColonyShip:
                        if (numberOfColonyShips >= player.StrategicSM.CurrentState.MaxColonyShips)
                        break;
                        // The colony cap grows with time: 5 + turn / MaxPlanets. Example: turn 40,
                        // MaxPlanets 10 gives 9, so a player with 10 colonized systems orders no
                        // colony ship.
                        if (player.ColonizedSystems.Values.Count>(5+(float)modInitiate.TurnNo/player.StrategicSM.CurrentState.MaxPlanets))
                        break;
                        // Planets are ranked before the design is made, but only the top-ranked
                        // one is tried.
                        planets = GetPlanetsWithBuildQue(player, g);
                        design = sdai.CreateBaseShip(player, HullClasses.Colonyship);
                        if (design == null)
                        break;
                        
                        // Same affordability rule as for scouts.
                        if (design.BuildCost>maxMinerals && (design.BuildCost < player.MineralStock || modInitiate.TurnNo>20 )) 
                        break;
                        // If this single planet fails the queue test, no colony ship is ordered
                        // for the goal.
                        ps = (PlanetarySystem) planets.Remove();
                        if (ps.BuildQueue.First == null || (ps.BuildQueue.First.HullDesign.HullClass != design.HullClass && ps.BuildQueue.Length < 3)) 
                        {
                            AddHullDesign(player, design);
                            fleet = Fleet.CreateFleet(player.Index);
                            fleet.FleetType = FleetType.Colonize;
                            fleet.Position = ps.GetNewFleetPosition();
                            ps.BuildQueue.OrderShip(design,fleet);
                            numberOfColonyShips++;
                            // As with scouts, the base cost is charged to the ship budget and the
                            // excess to upgrades.
                            maxMinerals -= sdai.baseColonyshipCost;
                            mineralsForUpgrades -= (design.BuildCost-sdai.baseColonyshipCost);
                        }
                    break;
                    case TacticalAI.Commands.ProduceDefenceShip:
                        // The two floats are armor and weapon shares of the upgrade budget; the
                        // bool result is not used here.
                        ProduceShip(player, g, FleetType.Defend, 0.3f, 0.6f, ref maxMinerals, ref mineralsForUpgrades, ref numberOfDefenceFleets);
                    break;
                    case TacticalAI.Commands.ProduceWarShip:
                        ProduceShip(player, g, FleetType.Attack, 0.15f, 0.7f, ref maxMinerals, ref mineralsForUpgrades, ref numberOfAttackFleets);
                    break;
                    case TacticalAI.Commands.ProduceInvasionShip:
                        // Invasion ships are placed in Attack fleets by ProduceShip, so this case
                        // counts against the attack fleet total.
                        ProduceShip(player, g, FleetType.Invasion, 0.2f, 0.5f, ref maxMinerals, ref mineralsForUpgrades, ref numberOfAttackFleets);
                    break;
                    
                    case TacticalAI.Commands.ProducePlanataryDefence:
                        // Planets of this player, keyed by danger level.
                        planets = GetPlanetByDangerLevel(player);
                        // Ends when no planets remain or the improvements budget no longer exceeds
                        // one army; each planet is visited at most once per goal.
                        while (planets.Count>0 && mineralsForPlanetary> PlanetaryDefense.ArmyCost)
                        {
                            ps = (PlanetarySystem) planets.Remove();
                            // The target rises by one only after the army has reached the current
                            // target, so a planet never has more than one army pending from this
                            // code.
                            if (ps.PlanetaryDefense.targetArmySize < ps.PlanetaryDefense.MaxArmies && ps.PlanetaryDefense.DefendingArmy.Size == ps.PlanetaryDefense.targetArmySize)
                            {
                                ps.PlanetaryDefense.targetArmySize += 1;
                                mineralsForPlanetary -= PlanetaryDefense.ArmyCost;
                            }
                            // Same rule for anti-ship weapons, with the extra condition that the
                            // missile cost still fits the budget.
                            if (ps.PlanetaryDefense.TargetAntiShipWeapons < ps.PlanetaryDefense.MaxAntiShipWeapons && ps.PlanetaryDefense.AntiShipWeapons == ps.PlanetaryDefense.TargetAntiShipWeapons && mineralsForPlanetary > PlanetaryDefense.PlanetMissileCost)
                            {
                                ps.PlanetaryDefense.TargetAntiShipWeapons += 1;
                                mineralsForPlanetary -= PlanetaryDefense.PlanetMissileCost;
                            }
                            // A new shield layer needs the shield research, enough budget for the
                            // next layer and a 20% random roll.
                            if (player.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryShield].Level >0 && mineralsForPlanetary > ps.PlanetaryDefense.NextLayerPlanetaryShieldCost && modInitiate.Random.NextDouble()<0.2f)
                            {
                                mineralsForPlanetary -= ps.PlanetaryDefense.NextLayerPlanetaryShieldCost;
                                ps.PlanetaryDefense.PlanetaryShieldGenerators++;
                            }
                            // A starbase needs budget above the starbase base cost and hull size
                            // research of at least 10; ProduceStarbase reduces the budget through
                            // ref.
                            if (mineralsForPlanetary>sdai.BaseCost(player, HullClasses.Starbase) && player.SciHullEquip[Sci_HullEquipment.HullSize].Level >= 10) {ProduceStarbase(player, ps , ref mineralsForPlanetary );}
                        }
                    break;
                }
            }
        }

        /// <summary>
        /// Tallies fleets by content and type, then adds ships waiting in build queues.
        /// </summary>
        private static void calcNumberOfFleets (Player player, out int numberOfScoutShips, out int numberOfColonyShips, out int numberOfAttackFleets, out int numberOfDefenceFleets, out int numberOfInvasionFleets)
        {
            numberOfScoutShips = 0;
            numberOfColonyShips = 0;
            numberOfDefenceFleets = 0;
            numberOfAttackFleets = 0;
            numberOfInvasionFleets = 0;
            //count all my fleets
            foreach (Fleet f in player.OwnedFleets.Values)
            {
                // Fleets with index -1 or no ships are not counted; the same test appears in every
                // fleet loop of this class.
                if (f.Index == -1 || f.ShipCount == 0) continue;
                // A fleet counts once no matter how many scouts it holds, and one fleet can count
                // in several tallies, for example a Defend fleet that carries a colony ship.
                if (f.ClassCount(HullClasses.Scout)>0) numberOfScoutShips++;
                if (f.ClassCount(HullClasses.Colonyship)>0) numberOfColonyShips++;
                if (f.FleetType == FleetType.Defend) numberOfDefenceFleets++;
                if (f.FleetType == FleetType.Attack ) numberOfAttackFleets++;
                if (f.FleetType == FleetType.Invasion) numberOfInvasionFleets++;
            }
            
            
            
            
            //count all ships in production
            foreach (PlanetarySystem ps in player.ColonizedSystems.Values)
            {
                // Only colony and scout hulls in queues are counted; queued warships do not raise
                // any fleet tally.
                foreach (BuildQueueItem i in ps.BuildQueue)
                {
                    if (i.HullDesign.HullClass == HullClasses.Colonyship) numberOfColonyShips++;
                    else if (i.HullDesign.HullClass == HullClasses.Scout) numberOfScoutShips++;
                }
            }
        }
        /// <summary>
        /// Retrieve a BinaryHeap of planets sorted by danger level.
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        private static BinaryHeap GetPlanetByDangerLevel(Player player)
        {
            InfluenceMap.LocationRecord rec;
            // Records are removed from this heap until it is empty.
            BinaryHeap dangerList = modInitiate.InfluenceMap.DangerList;
            BinaryHeap planets = new BinaryHeap();
            while (dangerList.Count>0)
            {
                //remove the planet with the highest danger level.
                rec = (InfluenceMap.LocationRecord) dangerList.Remove();
                // Keeps only colonized planetary systems owned by this player; other locations are
                // discarded.
                if (rec.City.Owner == player && rec.City is PlanetarySystem && ((PlanetarySystem)rec.City).IsColonized)
                {
                    // Keyed by the record's danger value, so the planetary defence case visits
                    // planets in danger order.
                    planets.Insert(rec.Danger, (PlanetarySystem)rec.City);
                }
            }
            return planets;
        }

        /// <summary>
        /// Retrieve a list of planets with building queues.
        /// </summary>
        /// <param name="player">
        /// The player whose colonized systems are evaluated.
        /// </param>
        /// <param name="goal">
        /// The goal whose target distance is taken into account.
        /// </param>
        private static BinaryHeap GetPlanetsWithBuildQue(Player player, Goal goal )
        {
            // Scores every colonized system; the caller removes planets from this heap in score
            // order.
            BinaryHeap d = new BinaryHeap();
            float distance;
            Vector3 distVec;
            float value;
            
            //loop through all planets, this is the list of eligible planets
            foreach (PlanetarySystem planet in player.ColonizedSystems.Values)
            {
                //first priority is goal distance
                distance = 0.0f;
                // Without a target the distance term stays 0 and only capacity and the current ETA
                // count.
                if (goal.Target != null) 
                {
                    //calculate the distance to the goal
                    distVec = planet.Position - goal.Target.Position;
                    //assume distances are the same on all hights.
                    distVec.Y = 0.0f;
                    distance = distVec.Length();
                }
                //calculate the value
                value = planet.ConstructionCapacity - distance;
                //if planet is building something, shorten the time.
                if (planet.BuildQueue.Current != null)
                {
                    // Score = construction capacity - ground distance to target - ETA of the
                    // current item. Example: capacity 50, distance 30, ETA 4 gives 16.
                    value -= planet.BuildQueue.Current.ETA;
                }
                //insert into heap.
                d.Insert(value, planet);
            }
            //return 
            return d;
        }

        /// <seealso cref="CalcInvasionStrength"/>
        /// <summary>
        /// This algorithm returns the weakest fleet. The test of weakness depends on FleetType.
        /// </summary>
        /// <param name="player">
        /// The player to evaluate
        /// </param>
        /// <param name="planetSys"> 
        /// The planet trying to produce a ship.
        /// </param>
        /// <returns>
        /// The weakest fleet, or null if there is none.
        /// </returns>
        private static Fleet GetWeakestFleet(Player player, PlanetarySystem planetSys, FleetType type)
        {
            // Returns null when no fleet qualifies, so callers fall back to a new fleet.
            Fleet weakFleet = null;
			// Invasion ships have no fleets of their own type; they are compared among Attack
			// fleets by strength against planets.
			if (type == FleetType.Invasion) {
				//loop through fleets
				foreach (Fleet checkFleet in player.OwnedFleets.Values) {
					// Strict > keeps the first fleet found when strengths tie.
					if (checkFleet.Index == -1 || checkFleet.ShipCount == 0) continue;
						//invasion ships join attack fleets
						if (checkFleet.FleetType == FleetType.Attack)	{
							//is the weakFleet == null?
							if (weakFleet == null || CalcInvasionStrength(weakFleet) > CalcInvasionStrength(checkFleet)) {
								//compare the strength with the current weakest.
								weakFleet = checkFleet;
							}
						}
					}
			} else {		
				//loop through fleets
				foreach (Fleet checkFleet in player.OwnedFleets.Values) {
	                // Fleets of other types never reinforce this one; weakness here is plain
	                // FleetStrength.
	                if (checkFleet.Index == -1 || checkFleet.ShipCount == 0) continue;
					//is the fleets type the same?
					if (checkFleet.FleetType == type) {
						//is the weakFleet == null?
	                    if (weakFleet == null || weakFleet.FleetStrength > checkFleet.FleetStrength ) {
							//compare the strength with the current weakest.
							weakFleet = checkFleet;
						}
					}
				}
			}
            return weakFleet;
        }
        /// <summary>
        /// Weak fleet calculator algorithm, especially for FleetType.Invasion.
        /// </summary>
        /// <param name="fleet"></param>
        /// <returns></returns>
        private static float CalcInvasionStrength(Fleet fleet)
        {
            // Sums DesignStrenght only for ships with planetary weapons; a fleet without any such
            // ship scores 0 and is the first pick for invasion reinforcement.
            float inv = 0;
            foreach (Ship s in fleet)
            {
                //only count the ship strength if it has planet weapons.
                if (s.HullDesign.HasPlanetaryWeapons) inv += s.HullDesign.DesignStrenght;
            }
            return inv;
        }
        /// <summary>
        /// Calculate the best ship type
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        private static HullClasses GetBestShipType(Player player)
        {
            // Picks a hull class at random from those allowed by hull research, engine tier and
            // weapons of the preferred family.
            int engineLevel = player.GetAreaLevel(Sci_Areas.Engines);
            // Engine tier: 2 if Duridium or Antimatter drive is within the engine area level, 1 if
            // Fusion or Dilithium is, otherwise 0.
            int tl = 0;
            int hullLevel = player.SciHullEquip[Sci_HullEquipment.HullSize].Level;
            ShipDesignerAI sdai = ShipDesignerAI.GetInstance();
            bool advBeam = false;
            bool advCannon = false;
            // Read from the shared designer, which ProduceShip sets before it calls this method.
            WeaponTypes weaponType = sdai.PreferedWeapon;
            //check if the bigger engines are available
            if (player.SciEngines[Sci_Engines.DuridiumEngine].Data.AreaLevel <= engineLevel ||
                player.SciEngines[Sci_Engines.AntimatterDrive].Data.AreaLevel <= engineLevel)
                tl = 2;
            else if (player.SciEngines[Sci_Engines.FusionEngine].Data.AreaLevel <= engineLevel 
                     || player.SciEngines[Sci_Engines.DilithiumEngine].Data.AreaLevel <= engineLevel )
                tl = 1;
            //check if the player have beams
            switch (weaponType)
            {
                    // Each weapon family has its own beam techs; a family with no case here leaves
                    // advBeam false.
                    case WeaponTypes.Antimatter :
                        advBeam = player.SciAntimatterWeapons[Sci_AntimatterWeapons.AntimatterBeam].Level > 0;
                        break;
                    case WeaponTypes.Energy:
                        advBeam = player.SciEnergyWeapons[Sci_EnergyWeapons.PhotonBeam].Level > 0;
                        break;
                    case WeaponTypes.Plasma:
                        advBeam = player.SciPlasmaWeapons[Sci_PlasmaWeapons.PlasmaBeam].Level >0;
                        break;
                    case WeaponTypes.Missile:
                        advBeam = player.SciMissileWeapons[Sci_MissileWeapons.HavocHeavyMissile].Level >0 || player.SciMissileWeapons[Sci_MissileWeapons.PenetratorHeavyMissile].Level > 0;
                        break;
                    case WeaponTypes.Planetary:
                        advBeam = player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.ParticleBeam].Level >0 || player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.MassDrivers].Level > 0;
                        break;
            }
            
            switch (weaponType)
            {
                    // Same per-family lookup for the heavier cannon tier that unlocks battleships.
                    case WeaponTypes.Antimatter :
                        advCannon = player.SciAntimatterWeapons[Sci_AntimatterWeapons.AntimatterCannon].Level > 0;
                        break;
                    case WeaponTypes.Energy :
                        advCannon = player.SciEnergyWeapons[Sci_EnergyWeapons.IonCannon].Level >0;
                        break;
                    case WeaponTypes.Plasma:
                        advCannon = player.SciPlasmaWeapons[Sci_PlasmaWeapons.FusionCannon].Level >0;
                        break;
                    case WeaponTypes.Missile:
                        advCannon = player.SciMissileWeapons[Sci_MissileWeapons.EliminatorTorpedo].Level > 0 || player.SciMissileWeapons[Sci_MissileWeapons.DevastatorTorpedo].Level >0;
                        break;
                    case WeaponTypes.Planetary:
                        advCannon = player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.ElectroMagneticRay].Level >0 || player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.UltraBeam].Level >0;
                        break;
            }

            
            //this is the list of possible ships
            System.Collections.Generic.List<HullClasses> possibleList = new System.Collections.Generic.List<HullClasses>();
            
            // Patrol is always present, so the list is never empty and the random index below is
            // always valid.
            possibleList.Add(HullClasses.Patrol);
            // Example: hull level 12, tier 1, advBeam true gives Patrol, Frigate and Destroyer,
            // each picked one time in three.
            if (hullLevel >= 7 && tl>=1)
            {
                if (advBeam) possibleList.Add(HullClasses.Frigate);
            }
            if (hullLevel >= 11 && tl>=1)
            {
                if (advBeam) possibleList.Add(HullClasses.Destroyer);
            }
            if (hullLevel >= 13 && tl>=2)
            {
                if (advBeam) possibleList.Add(HullClasses.Cruiser);
            }
            if (hullLevel >= 15 && tl>=2)
            {
                // Battleship alone depends on advCannon rather than advBeam.
                if (advCannon) possibleList.Add(HullClasses.Battleship);
            }
            
            // The upper bound of Random.Next is exclusive, so every class in the list can be
            // picked.
            return possibleList[modInitiate.Random.Next(0,possibleList.Count)];
        }
        
        /// <summary>
        /// Invasion always gets planetary weapons; other types start at Energy and switch to each
        /// later family whose area level is at least the current best, so ties go to Missile, then
        /// Plasma, then Antimatter.
        /// </summary>
        public static WeaponTypes GetPreferedWeaponType(Player player, FleetType type)
        {
            if (type == FleetType.Invasion) return WeaponTypes.Planetary;
            WeaponTypes tmpType = WeaponTypes.Energy;
            int tmpDevelopmentlevel = player.GetAreaLevel(Sci_Areas.EnergyWeapons);
            // Example: Energy 3, Missile 3, Plasma 2, Antimatter 4: Missile wins on the tie,
            // Plasma is skipped, Antimatter wins with 4.
            if (player.GetAreaLevel(Sci_Areas.MissileWeapons)>= tmpDevelopmentlevel)
            {
                tmpType = WeaponTypes.Missile;
                tmpDevelopmentlevel = player.GetAreaLevel(Sci_Areas.MissileWeapons);
            }
            if (player.GetAreaLevel(Sci_Areas.PlasmaWeapons)>= tmpDevelopmentlevel)
            {
                tmpType = WeaponTypes.Plasma;
                tmpDevelopmentlevel = player.GetAreaLevel(Sci_Areas.PlasmaWeapons);
            }
            if (player.GetAreaLevel(Sci_Areas.AntimatterWeapons)>= tmpDevelopmentlevel)
            {
                tmpType = WeaponTypes.Antimatter;
            }
            return tmpType;
        }
        
        /// <summary>
        /// Strict &gt; keeps the earlier shield on ties; Energy is returned when no other shield
        /// has a higher level.
        /// </summary>
        private static Sci_Shields GetPreferedShieldType(Player player)
        {
            Sci_Shields tmpShield = Sci_Shields.EnergyShield;
            int tmpShieldLevel = player.SciShields[Sci_Shields.EnergyShield].Level;
            if (player.SciShields[Sci_Shields.HeatShield].Level > tmpShieldLevel)
            {
                tmpShield = Sci_Shields.HeatShield;
                tmpShieldLevel = player.SciShields[Sci_Shields.HeatShield].Level;
            }
            if (player.SciShields[Sci_Shields.MagneticShield].Level > tmpShieldLevel)
            {
                tmpShield = Sci_Shields.MagneticShield;
                tmpShieldLevel = player.SciShields[Sci_Shields.MagneticShield].Level;
            }
            if (player.SciShields[Sci_Shields.ReactiveShield].Level > tmpShieldLevel)
            {
                tmpShield = Sci_Shields.ReactiveShield;
                tmpShieldLevel = player.SciShields[Sci_Shields.ReactiveShield].Level;
            }
            return tmpShield;
        }
        
        /// <summary>
        /// Add a hull design to the player. Always set the name.
        /// </summary>
        /// <param name="ship">
        /// The ship design to use (HullDesign)
        /// </param>
        private static void AddHullDesign(Player player, HullDesign ship)
        {
            // Numbering follows the current count. Example: with 4 designs the new one is
            // "newDesign 5". The passed design is renamed before it is added.
            ship.Name = "newDesign " + (player.HullDesigns.NumberOfHulldesigns+1);
            player.HullDesigns.AddHullDesign(ship);
        }
        /// <summary>
        /// This is the magic thinga.
        /// </summary>
        private static bool ProduceShip(Player player, Goal g,  FleetType type, float armorPriority, float weaponPriority, ref int mineralsForNewShips, ref int mineralsForUpgrades, ref int numberOfFleetsOfType)
        {
            // Designs a combat ship from a random hull class, splits the upgrade budget between
            // armor and weapons, trims unused hull, rejects weak or oversized designs, then queues
            // it on the best planet that accepts it. Returns true only when an order was placed.
            ShipDesignerAI sdai = ShipDesignerAI.GetInstance();

            // These preferences persist on the shared instance; GetBestShipType reads
            // PreferedWeapon while evaluating the next statement's arguments.
            sdai.PreferedWeapon = GetPreferedWeaponType(player, type);
            sdai.PreferedShield = GetPreferedShieldType(player);
            sdai.IgnoreWeapon = WeaponTypes.None;
            
            int totalfreespace;
            HullDesign design = sdai.CreateBaseShip(player, GetBestShipType(player), type);
            // Only the base hull has to fit the new-ship budget; upgrades are paid from the other
            // budget.
            if (design == null || design.BuildCost > mineralsForNewShips)
            return false;
            
            // Minimum upgrade spend: 300, or 400 for invasion ships.
            float minimalUpgradeCost = 300f;
            if (type == FleetType.Invasion) minimalUpgradeCost = 400;
            
            if (mineralsForUpgrades < minimalUpgradeCost)
            {
                return false;
            }
            // If the weapon share falls below the minimum, weapons take exactly the minimum and
            // armor gives up the difference. Example: budget 400, weapon 0.6 gives floor(240) <
            // 300, so weapon becomes 0.75 and armor 0.3 - 0.15 = 0.15.
            if (Math.Floor(mineralsForUpgrades * weaponPriority) < minimalUpgradeCost)
            {
                //to little to spend. Redistribute it UP!!
                float spill = minimalUpgradeCost/mineralsForUpgrades;
                armorPriority -= (spill-weaponPriority);
                weaponPriority = spill;
            }


            // The upgrade budget goes by ref, so any change made here is seen by the later splits.
            sdai.UpgradeHullSize(player, design, ref mineralsForUpgrades );
            // Free space after the hull upgrade, split by the same priorities as the minerals.
            totalfreespace = design.FreeSpace; 
            sdai.UpgradeArmor(player, design, (int)Math.Floor(mineralsForUpgrades * armorPriority), (int)Math.Floor(totalfreespace * armorPriority));
            sdai.UpgradeWeapons(player, design, type, (int)Math.Floor(mineralsForUpgrades * weaponPriority), (int)Math.Floor(totalfreespace*weaponPriority));
            // Free space is recalculated once armor and weapons are installed, before electronics
            // use what is left.
            design.CalculateFreeSpace();
            float newBaseCost = (design.BuildCost - sdai.BaseCost(player, design.HullClass));
            // Electronics get the upgrade budget minus what the design now costs above its base
            // hull.
            float mineralsForBaseItems = mineralsForUpgrades - newBaseCost;
            sdai.UpgradeElectronicsAndEquipment(player, design, (int) mineralsForBaseItems, design.FreeSpace);
            float hullSizeEffect = player.SciHullEquip[Sci_HullEquipment.HullSize].Effect.Effectiveness;
            
            // Half the free space of a minimum-size hull, truncated. Example: MinHullSize 10,
            // effectiveness 3 gives 15.
            int preMODHullSize = (int)(design.HullClassInfo.MinHullSize * hullSizeEffect/2);
            //remove unused hull units, but keep the minimal hull size.
            while (design.FreeSpace >=  (int)player.SciHullEquip[Sci_HullEquipment.HullSize].Effect.Effectiveness)
            {
                if (design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled <= design.HullClassInfo.MinHullSize) 
                break;
                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled -= 1;
            }
            
            // A design still this empty after trimming is rejected.
            if (design.FreeSpace >= preMODHullSize)
            {
                return false;
            }
            
            // Designs with attack power of 1 or less are never queued.
            if (design.Attackpower <= 1)
            {
                //Ship has no real attack power. Leave.
                return false;
            }
            
            //if ship is too big..
            if (design.FreeSpace < 0) 
            {
                //Ship must be negative space with lousy armor. In practice no ships should be able to Freespace become negative any more.
                return false;
            }
            //if food is enough
            if (player.TotalFoodProduction + (player.FoodStock*0.1f) - design.FoodUpkeep > 0)
            {
                BinaryHeap planets = GetPlanetsWithBuildQue(player, g);
                while (planets.Count > 0 )
                {
                    // Planets are tried in score order; the first one that passes gets the order.
                    PlanetarySystem ps = (PlanetarySystem)planets.Remove();
                    //check if planet have a building queue and the design is not in the build queue and the build queue is not longer then 3 months
                    if (ps.BuildQueue.First == null || !ps.BuildQueue.ContainShip(design) && (ps.BuildQueue.Length < 3))
                    {
                        Fleet tFleet = null;
                        // Once the type's fleet cap is reached, the ship joins the weakest
                        // existing fleet instead of starting a new one.
                        if (numberOfFleetsOfType >= GetPlayerMaxFleets(type,player)) {
                            tFleet = GetWeakestFleet(player, ps, type);
                        }
                        // Also reached below the cap, or when no eligible fleet exists at the cap.
                        if (tFleet == null)
                        {
                            tFleet = Fleet.CreateFleet(player.Index);
                            if (type == FleetType.Invasion)
                            {
                                // Invasion ships form Attack fleets, which is where
                                // GetWeakestFleet looks for them later.
                                tFleet.FleetType = FleetType.Attack;
                            }
                            else
                            {
                                tFleet.FleetType = type;
                            }
                            tFleet.Position = ps.GetNewFleetPosition();
                            // The counter grows only when a new fleet is created, not when an
                            // existing fleet is reinforced.
                            numberOfFleetsOfType ++;
                        }
                        AddHullDesign(player, design);
                        ps.BuildQueue.OrderShip(design, tFleet);
                        // The base cost is charged to the new-ship budget and the excess to
                        // upgrades, as in the scout case.
                        mineralsForNewShips -= sdai.GetBaseCost(design.HullClass);
                        mineralsForUpgrades -= (design.BuildCost - sdai.GetBaseCost(design.HullClass));
                        return true;
                    }
                }
            }
            
            return false;
        }
        
        private static bool ProduceStarbase(Player player, PlanetarySystem planetSys,  ref int maxMinerals)
        {
            ShipDesignerAI sdai = ShipDesignerAI.GetInstance();
            // The base starbase is created before the designer preferences below are set for this
            // call.
            HullDesign design = sdai.CreateBaseShip(player, HullClasses.Starbase, FleetType.PlanetDefence);

            if (design == null || design.BuildCost > maxMinerals)
            return false;
            
            sdai.PreferedWeapon = GetPreferedWeaponType(player, FleetType.PlanetDefence);
            sdai.PreferedShield = GetPreferedShieldType(player);
            // Unlike ProduceShip, the starbase excludes planetary weapons.
            sdai.IgnoreWeapon = WeaponTypes.Planetary;
            // The planetary budget is passed by ref, and armor and weapons then take half of it
            // each.
            sdai.UpgradeHullSize(player, design, ref maxMinerals);
            int totalfreespace = design.FreeSpace; 
            sdai.UpgradeArmor(player, design, (int)Math.Floor(maxMinerals * 0.5f), (int)Math.Floor(totalfreespace * 0.5f));
            sdai.UpgradeWeapons(player, design, FleetType.PlanetDefence, (int)Math.Floor(maxMinerals * 0.5f), (int)Math.Floor(totalfreespace*0.5f));
            design.CalculateFreeSpace();
            float newBaseCost = (design.BuildCost - sdai.BaseCost(player, design.HullClass));
            // Whatever the upgrades have not used of the budget goes to electronics and equipment.
            float mineralsForBaseItems = maxMinerals - newBaseCost;
            sdai.UpgradeElectronicsAndEquipment(player, design, (int) mineralsForBaseItems, design.FreeSpace);
            
            //check if the ship is too weak
            if (design.Attackpower + design.DefensivePower< modInitiate.TurnNo*50) return false;
            
            //if food is enough
            if (player.TotalFoodProduction + (player.FoodStock*0.1f) - design.FoodUpkeep > 0 
                && planetSys.BuildQueue.Length < 3 && !planetSys.BuildQueue.ContainShip(design))
            {
                //get a defence fleet
                Fleet tFleet = GetClosestFleetOfType(player, planetSys, FleetType.PlanetDefence);
                // No PlanetDefence fleet within 100 units, so a new one is placed at this system.
                if (tFleet == null)
                {
                    tFleet = Fleet.CreateFleet(player.Index);
                    tFleet.FleetType = FleetType.PlanetDefence;
                    tFleet.Position = planetSys.GetNewFleetPosition();
                }
                AddHullDesign(player, design);
                planetSys.BuildQueue.OrderShip(design, tFleet);
                // Unlike ProduceShip, the full build cost is charged to the one budget.
                maxMinerals -= design.BuildCost;
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Picks the nearest fleet of the type by full 3D distance; unlike the goal distance, Y is
        /// not ignored.
        /// </summary>
        private static Fleet GetClosestFleetOfType(Player player, PlanetarySystem planetSys, FleetType type)
        {
            Fleet weakFleet =null;
            float distance = float.MaxValue;
            foreach (Fleet checkFleet in player.OwnedFleets.Values)
            {
                // Skips index -1 and empty fleets, as the counting loops do.
                if (checkFleet.Index == -1 || checkFleet.ShipCount == 0) continue;
                if (checkFleet.FleetType == type)
                {
                    //is the weakFleet == null?
                    if (weakFleet == null || 
                        (checkFleet.Position - planetSys.Position).Length() < distance)
                    {
                        weakFleet = checkFleet;
                        // Remembers the distance of the closest fleet so far for the next
                        // comparison.
                        distance = (checkFleet.Position - planetSys.Position).Length();
                    }
                
                }
            }
            // PlanetDefence fleets farther than 100 units are not used; when nothing matched,
            // distance stays at MaxValue and this returns null as well.
            if (type == FleetType.PlanetDefence && distance > 100f) return null;
            return weakFleet;
        }
        #endregion
        
        /// <summary>
        /// Fleet cap per type; invasion shares the attack cap because invasion ships join Attack
        /// fleets.
        /// </summary>
        private static int GetPlayerMaxFleets (FleetType type, Player player)
        {
            switch (type)
            {
                case FleetType.Attack:
                case FleetType.Invasion:
                    return player.StrategicSM.CurrentState.MaxAttackFleets;
                case FleetType.Defend:
                    return player.StrategicSM.CurrentState.MaxDefenceFleets;
                // Any other type gets 0, so at the cap check in ProduceShip any count reaches it.
                default:
                    return 0;
            }
        }
    }
}
