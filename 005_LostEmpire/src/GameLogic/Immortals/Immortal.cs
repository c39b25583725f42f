/*
 * Runs a computer-controlled Immortal player of race Enais or Bythos. It keeps a standing,
 * alliance flag and war flag toward each Human or AI player, and builds its own hull designs, one
 * defender fleet at its capital and a few attack fleets. Each turn, TurnUpdate sums the fleet
 * strength of all active players and uses that total to time and size new attack fleets, raids and
 * reinforcements. CreateShipDesigns must run before CreateInitialFleet or any reinforcement,
 * because every ship is built from the shipDesigns table. Store and the loading constructor write
 * and rebuild the diplomacy state and turn counters keyed by player Index.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using Microsoft.DirectX;

using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Science;
using LostEmpire.LoadSave.DataElements;

#endregion

namespace LostEmpire.GameLogic.Immortals
{
    class Immortal : Player
    {
        /// <summary>
        /// Used in ReinforceDefendFleet as the Enais chance of drawing a weapon ship over an
        /// Electronic one. ReinforceAttackFleet uses it as the Enais chance of an Orbital ship when
        /// the attack roll fails.
        /// </summary>
        private const float EnaisAttackShipDefendProb = 0.9f;
        /// <summary>
        /// Bythos counterpart in ReinforceDefendFleet: a draw above 0.7 (about 30%) gives an
        /// Electronic ship, otherwise a weapon ship.
        /// </summary>
        private const float BythosAttackShipDefendProb = 0.7f;

        /// <summary>
        /// Chance per added ship in ReinforceAttackFleet that an Enais attack fleet gets its weapon
        /// ship type.
        /// </summary>
        private const float EnaisAttackShipAttackProb = 0.75f;
        private const float EnaisAttackShipOrbitalProb = 0.9f;
        /// <summary>
        /// Same roll for Bythos. When it fails, BythosAttackShipOrbitalProb picks between Orbital
        /// and Electronic.
        /// </summary>
        private const float BythosAttackShipAttackProb = 0.75f;
        private const float BythosAttackShipOrbitalProb = 0.95f;

        /// <summary>
        /// Share of all active players' fleet strength used to size attack fleets. TurnUpdate also
        /// uses it in the defender threshold.
        /// </summary>
        private const float attackFraction = 0.125f;
        /// <summary>
        /// New attack fleets are only built in CreateNewAttackFleet() when half the attack share
        /// exceeds this. ForceAttack adds it as a floor.
        /// </summary>
        private const float minimumAttackStrength = 2000;
        /// <summary>
        /// Share of total player strength that ReinforceDefendFleet() aims to hold in the defender
        /// fleet, on top of minimumDefenseStrength.
        /// </summary>
        private const float defenseFraction = 1.0f / 6.0f;
        private const float minimumDefenseStrength = 30000;

        /// <summary>
        /// Reinforcement waits are drawn between this and twice this, in turns.
        /// </summary>
        private const int turnsBetweenReinforce = 4;

        /// <summary>
        /// Cap on the strength added by one reinforcement, so fleets grow over several
        /// reinforcement rounds.
        /// </summary>
        private const float maxStrengthBuildUp = 3000;

        /// <summary>
        /// Lower bound of the wait between attack fleet creation checks. turnsBetweenAttacking is
        /// the upper bound.
        /// </summary>
        private const int turnsBetweenBuildingAttackFleets = 10;
        private const int turnsBetweenAttacking = 20;
        /// <summary>
        /// No attack fleets are created before this turn number. It also sets the upper bound of
        /// the normal attack wait.
        /// </summary>
        private const int turnsBeforeAttacking = 30;

        /// <summary>
        /// TurnUpdate creates fleets while OwnedFleets holds fewer than this plus one, the extra
        /// one being the defender fleet.
        /// </summary>
        private const int desiredNumberOfAttackFleets = 2;

        /// <summary>
        /// Holds entries only for players that were Human or AI when the map was filled, keyed by
        /// Player, and is saved by Player.Index.
        /// </summary>
        Dictionary<Player, int> currentStandings;
        Dictionary<Player, bool> hasAlliance;
        Dictionary<Player, bool> isAtWar;
        /// <summary>
        /// Set by GoMad. It shortens the wait between attacks in TurnUpdate.
        /// </summary>
        bool goneMad = false;
        /// <summary>
        /// Raised when SystemEliminated sees this player become Dead, and cleared again by
        /// KillPlayer.
        /// </summary>
        bool killMeThisTurn = false;

        /// <summary>
        /// Filled by CreateShipDesigns. Every ship this class builds is looked up here by type.
        /// </summary>
        Dictionary<ImmortalShipTypes, HullDesign> shipDesigns;

        /// <summary>
        /// The fleet kept at the capital. It is not saved, so after loading FindDefenderFleet
        /// locates it again.
        /// </summary>
        Fleet defenderFleet;

        /// <summary>
        /// Recomputed each turn by UpdateStrengthValues. It drives every attack and defense size.
        /// </summary>
        private float totalPlayerFleetStrength;
        private float myFleetStrength;





        /// <summary>
        /// Countdowns decremented in TurnUpdate. They start at zero in a new game and are restored
        /// from save data on load.
        /// </summary>
        private int turnsUntilReinforce;
        private int turnsUntilFleetCreation;
        private int turnsUntilAttack;

        /// <summary>
        /// Delegates to IsAtWarWith, so non-playing players count as at war.
        /// </summary>
        public override bool IsAtWar(Player withPlayer)
        {
            return IsAtWarWith(withPlayer);
        }

        public Immortal(int id, Sciences sciences, RaceDescription raceDescription)
            : base(id, sciences, raceDescription)
        {
            currentStandings = new Dictionary<Player, int>();
            hasAlliance = new Dictionary<Player, bool>();
            isAtWar = new Dictionary<Player, bool>();

            // Only Human and AI players get diplomacy entries. Other player types are answered in
            // IsAtWarWith without a lookup.
            foreach(Player p in modInitiate.players)
            {
                if (p != null)
                {
                    if(p.Active ==PlayerType.Human || p.Active == PlayerType.AI)
                    {
                        currentStandings[p] = 0;
                        hasAlliance[p] = false;
                        isAtWar[p] = false;
                        goneMad = false;
                    }
                }
            }
            shipDesigns = new Dictionary<ImmortalShipTypes, HullDesign>();
        }

        /// <summary>
        /// Raises every unlocked science outside the Engines area by 15 levels. It also raises
        /// HighPressureStorage by 1000 levels no matter its Locked state. TurnUpdate calls it on
        /// turn 1.
        /// </summary>
        private void InitSciences()
        {
            foreach (IScience science in AllSciences.Values)
            {
                if (!science.Locked && science.Data.ScienceArea != Sci_Areas.Engines)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        science.IncreaseLevel();
                    }
                }
            }
            for (int i = 0; i < 1000; i++)
            {
                SciEngineTechs[Sci_EngineTechs.HighPressureStorage].IncreaseLevel();
            }
        }

        /// <summary>
        /// Uppdaterar den val denna imoral har på varje player
        /// </summary>
        public override void CalcultateStandings()
        {
            // Copies the private standing values into the base class standings array, indexed by
            // each Human or AI player's Index.
            foreach (Player p in modInitiate.players)
            {
                if (p != null)
                {
                    if (p.Active == PlayerType.Human || p.Active == PlayerType.AI)
                    {
                        standings[p.Index] = currentStandings[p];
                    }
                }
            }
        }

        /// <summary>
        /// Kallas när man förlorar ett system
        /// </summary>
        public override void SystemEliminated(SystemTypes oldSystemType, PlanetarySystem system, Player attacker)
        {
            // Captures Active before the base call so that only a transition to Dead caused by
            // this loss triggers the death handling.
            PlayerType oldAct = Active;
            base.SystemEliminated(oldSystemType, system, attacker);
            if (Active != oldAct)
            {
                if (Active == PlayerType.Dead)
                {
                    // Reports the death with the attacker to the victory manager, then posts the
                    // race-specific death news to each active player, naming the attacker.
                    modInitiate.VictoryConditionManager.ImmortalIsDead(this, attacker);
                    NewsType newsType = NewsType.EnaisDie;
                    if (this.Race == Race.Bythos) newsType = NewsType.BythosDie;
                    foreach (Player p in modInitiate.ActivePlayers.Values)
                    {
                        modNews.AddNews(p.Index, newsType, new NewsVariable(NewsData.PlayerName, attacker.Name));
                    }
                    // Marks this player to be killed later in the turn. KillPlayer clears the mark
                    // after the base kill.
                    killMeThisTurn = true;
                }
            }
        }

        /// <summary>
        /// Kallas när en imoral dör. 
        /// </summary>
        public override void KillPlayer()
        {
            base.KillPlayer();
            killMeThisTurn = false;
        }

        /// <summary>
        /// Användaren neka till att bli imoral
        /// </summary>
        public void DeclareWarToImmoral(Player player)
        {
            // Open war with standing -50 and no alliance. If the player is the current player,
            // every AI is also switched to ally with an Immortal.
            isAtWar[player] = true;
            hasAlliance[player] = false;
            currentStandings[player] = -50;
            if (player == modInitiate.CurrentPlayer)
            {
                TempDistributeAIs();
            }
        }

        /// <summary>
        /// Ändra så ALLA AIs från båda immorals blir vänner.
        /// </summary>
        public void TempDistributeAIs()
        {
            // Calls SetTurnToAllyImmortal on each active AI player, whatever its relation to this
            // Immortal.
            foreach (Player p in modInitiate.ActivePlayers.Values)
            {
                if (p.Active == PlayerType.AI)
                {
                    p.KnowledgeBase.SetTurnToAllyImmortal();
                }
            }
        }

        #region Properties
        /// <summary>
        /// Read and written from outside so the game loop can decide when to call KillPlayer.
        /// </summary>
        public bool KillMeThisTurn
        {
            get { return killMeThisTurn; }
            set { killMeThisTurn = value; }
        }
        #endregion

        /// <summary>
        /// A null player is never at war. Any player that is no longer Human or AI counts as at
        /// war. For the rest the stored flag is returned, which assumes the player has an entry.
        /// </summary>
        public bool IsAtWarWith(Player player)
        {
            if (player == null)
                return false;
            if(player.Active != PlayerType.Human && player.Active != PlayerType.AI)
                return true;
            return isAtWar[player];
        }

        /// <summary>
        /// Only two Immortals exist: a Bythos one returns the Enais player, and any other race
        /// returns the Bythos player.
        /// </summary>
        private Immortal GetOtherimmortal()
        {
            if (this.Race == Race.Bythos)
            {
                return modInitiate.EnaisPlayer;
            }
            else
            {
                return modInitiate.BythosPlayer;
            }
        }

        /// <summary>
        /// Sets alliance, peace and standing 40 with this Immortal. The other Immortal then
        /// declares war on the same player, dropping its alliance and setting its standing to -50.
        /// </summary>
        public void AllyImmortal(Player player)
        {
            hasAlliance[player] = true;
            isAtWar[player] = false;
            currentStandings[player] = 40;
            GetOtherimmortal().DeclareWarToImmoral(player);
            if (GetOtherimmortal().HasAlliance(player))
            {
                // The news names the player and this Immortal, plus the other Immortal when the
                // alliance counts as a change of side.
                NewsType newsType = NewsType.ChangeAlliance;
                foreach (Player p in modInitiate.ActivePlayers.Values)
                {
                    modNews.AddNews(p.Index, newsType,
                        new NewsVariable(NewsData.PlayerName, player.Name),
                        new NewsVariable(NewsData.AllianceTo, this.Name),
                        new NewsVariable(NewsData.AllianceFrom, GetOtherimmortal().Name));
                }
            }
            else
            {
                NewsType newsType = NewsType.NewAlliance;
                foreach (Player p in modInitiate.ActivePlayers.Values)
                {
                    modNews.AddNews(p.Index, newsType,
                        new NewsVariable(NewsData.PlayerName, player.Name),
                        new NewsVariable(NewsData.AllianceTo, this.Name));
                }
            }
        }

        public void GoMad()
        {
            goneMad = true;
        }

        /// <summary>
        /// Alliance ends in open war with standing -40, less severe than the -50 of
        /// DeclareWarToImmoral.
        /// </summary>
        public void EndAlliance(Player player)
        {
            hasAlliance[player] = false;
            currentStandings[player] = -40;
            isAtWar[player] = true;
        }

        public void SetNewStanding(Player player, int newStanding)
        {
            currentStandings[player] = newStanding;
        }

        /// <summary>
        /// Unlike GetStanding and IsAtWarWith, it tolerates players without an entry and returns
        /// false for them.
        /// </summary>
        public bool HasAlliance(Player player)
        {
            if (!hasAlliance.ContainsKey(player))
            {
                return false;
            }
            return hasAlliance[player];
        }

        public override int GetStanding(Player player)
        {
            return currentStandings[player];
        }


        /// <summary>
        /// Converts the Player-keyed dictionaries into Index-keyed ones with booleans stored as 1
        /// or 0, and adds the three turn counters and the goneMad flag. The defender fleet and ship
        /// designs are not stored.
        /// </summary>
        public ImmortalRaceData Store()
        {
            ImmortalRaceData d = new ImmortalRaceData();
            d.playerData = base.StorePlayer();

            d.currentStandings = new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>();
            d.isAtWar = new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>();
            d.hasAlliance = new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>();
            foreach (Player p in currentStandings.Keys)
            {
                d.currentStandings[p.Index] = currentStandings[p];
                if (isAtWar[p])
                    d.isAtWar[p.Index] = 1;
                else
                    d.isAtWar[p.Index] = 0;

                if (hasAlliance[p])
                    d.hasAlliance[p.Index] = 1;
                else
                    d.hasAlliance[p.Index] = 0;
            }

            d.turnsUntilAttack = turnsUntilAttack;
            d.turnsUntilFleetCreation = turnsUntilFleetCreation;
            d.turnsUntilReinforce = turnsUntilReinforce;
            d.goneMad = goneMad;

            return d;
        }

        /// <summary>
        /// Loading counterpart of Store. It resolves each saved index through modInitiate.players,
        /// so players must already be loaded. Any stored value other than 1 is read as false.
        /// </summary>
        public Immortal(LostEmpire.LoadSave.DataElements.ImmortalRaceData data, Science.Sciences sciences)
            : base(sciences, data.playerData)
        {
            currentStandings = new Dictionary<Player, int>();
            hasAlliance = new Dictionary<Player, bool>();
            isAtWar = new Dictionary<Player, bool>();
            foreach (int index in data.currentStandings.Keys)
            {
                Player p = modInitiate.players[index];
                currentStandings[p] = data.currentStandings[index];
                if (data.hasAlliance[index] == 1)
                {
                    hasAlliance[p] = true;
                }
                else
                {
                    hasAlliance[p] = false;
                }
                if (data.isAtWar[index] == 1)
                {
                    isAtWar[p] = true;
                }
                else
                {
                    isAtWar[p] = false;
                }
            }
            turnsUntilAttack = data.turnsUntilAttack;
            turnsUntilFleetCreation = data.turnsUntilFleetCreation;
            turnsUntilReinforce = data.turnsUntilReinforce;
            goneMad = data.goneMad;
            // Designs start empty after loading, so CreateShipDesigns must run again before any
            // ship is built.
            shipDesigns = new Dictionary<ImmortalShipTypes, HullDesign>();
            this.RaceDescription.Name = "Eonian";
        }










        /// <summary>
        /// New attack fleets start at the capital under a Repair order and are filled by the
        /// strength-driven loop below.
        /// </summary>
        private void CreateNewAttackFleet(float strengthToAdd)
        {
            Fleet fleet = Fleet.CreateFleet(Index);
            fleet.Order = FleetOrders.Repair;
            fleet.Position = modInitiate.Stars[capitalIndex].GetNewFleetPosition();
            ReinforceAttackFleet(fleet, strengthToAdd);
        }

        /// <summary>
        /// Finds the attack type already present in the fleet, so later ships keep to that one
        /// weapon family. Ships are then added one at a time until the strength they added covers
        /// strengthToAdd. The last ship may overshoot: with a request of 1000 and 400 per ship,
        /// three ships are added for 1200.
        /// </summary>
        private void ReinforceAttackFleet(Fleet fleet, float strengthToAdd)
        {
            bool hasAttackShip = false;
            ImmortalShipTypes typeOfAttackShip = ImmortalShipTypes.Orbital;
            //Undersöker vilken typ av attackskepp som finns.
            foreach (Ship s in fleet)
            {
                if (s.HullDesign == shipDesigns[ImmortalShipTypes.AntiMatter] ||
                    s.HullDesign == shipDesigns[ImmortalShipTypes.Laser] ||
                    s.HullDesign == shipDesigns[ImmortalShipTypes.Plasma] ||
                    s.HullDesign == shipDesigns[ImmortalShipTypes.Missile])
                {
                    hasAttackShip = true;
                    if (s.HullDesign == shipDesigns[ImmortalShipTypes.AntiMatter])
                        typeOfAttackShip = ImmortalShipTypes.AntiMatter;
                    else if (s.HullDesign == shipDesigns[ImmortalShipTypes.Laser])
                        typeOfAttackShip = ImmortalShipTypes.Laser;
                    else if (s.HullDesign == shipDesigns[ImmortalShipTypes.Plasma])
                        typeOfAttackShip = ImmortalShipTypes.Plasma;
                    else if (s.HullDesign == shipDesigns[ImmortalShipTypes.Missile])
                        typeOfAttackShip = ImmortalShipTypes.Missile;
                }
            }

            // A request of zero or less, as ReinforceAttackFleet(Fleet) can pass, adds no ship.
            while (strengthToAdd > 0)
            {
                ImmortalShipTypes shipType = ImmortalShipTypes.Laser;

                if (this.Race == Race.Enais)
                {
                    bool choosen = false;
                    // The first attack roll for a fleet without attack ships picks the weapon
                    // family 50/50 and fixes it for the rest of the fleet. This happens even when
                    // the ship is then overridden to Orbital.
                    if (modInitiate.Random.NextDouble() < Immortal.EnaisAttackShipAttackProb)
                    {
                        if (hasAttackShip)
                        {
                            shipType = typeOfAttackShip;
                        }
                        else
                        {
                            if (modInitiate.Random.NextDouble() < 0.5d)
                                shipType = ImmortalShipTypes.Laser;
                            else
                                shipType = ImmortalShipTypes.AntiMatter;

                            hasAttackShip = true;
                            typeOfAttackShip = shipType;
                        }
                        choosen = true;
                    }

                    // A fleet without planetary weapons always gets an Orbital ship, overriding
                    // the roll. This makes the first ship of a new fleet an Orbital.
                    if (!fleet.HasPlanetaryWeapons)
                    {
                        shipType = ImmortalShipTypes.Orbital;
                        choosen = true;
                    }

                    // With planetary weapons present, Enais odds per ship are 0.75 attack, 0.25 ×
                    // 0.9 = 0.225 Orbital and 0.025 Electronic.
                    if (!choosen)
                    {
                        if (modInitiate.Random.NextDouble() < Immortal.EnaisAttackShipDefendProb)
                        {
                            shipType = ImmortalShipTypes.Orbital;
                            choosen = true;
                        }
                    }

                    if (!choosen)
                        shipType = ImmortalShipTypes.Electronic;
                }
                else
                {
                    bool choosen = false;
                    // Same scheme for Bythos with Plasma or Missile as the weapon family.
                    if (modInitiate.Random.NextDouble() < Immortal.BythosAttackShipAttackProb)
                    {
                        if (hasAttackShip)
                        {
                            shipType = typeOfAttackShip;
                        }
                        else
                        {
                            if (modInitiate.Random.NextDouble() < 0.5d)
                                shipType = ImmortalShipTypes.Plasma;
                            else
                                shipType = ImmortalShipTypes.Missile;

                            hasAttackShip = true;
                            typeOfAttackShip = shipType;

                        }
                        choosen = true;
                    }

                    if (!fleet.HasPlanetaryWeapons)
                    {
                        shipType = ImmortalShipTypes.Orbital;
                        choosen = true;
                    }

                    // Bythos odds with planetary weapons present are 0.75 attack, 0.25 × 0.95 =
                    // 0.2375 Orbital and 0.0125 Electronic.
                    if (!choosen)
                    {
                        if (modInitiate.Random.NextDouble() < Immortal.BythosAttackShipOrbitalProb)
                        {
                            shipType = ImmortalShipTypes.Orbital;
                            choosen = true;
                        }
                    }

                    if (!choosen)
                        shipType = ImmortalShipTypes.Electronic;
                }

                // Strength is measured as the fleet total before and after adding the ship, so the
                // request shrinks by whatever the fleet reports as the gain.
                float originalFleetStrength = fleet.FleetStrength;
                Ship s2 = null;

                s2 = new Ship(shipDesigns[shipType], Index);
                fleet.AddShip(s2);
                // Electronic ships get EWForward, Orbital ships Unarmed and weapon ships Wolf.
                if (shipType == ImmortalShipTypes.Electronic)
                {
                    s2.Role = Role.EWForward;
                }
                else if (shipType == ImmortalShipTypes.Orbital)
                {
                    s2.Role = Role.Unarmed;
                }
                else
                {
                    s2.Role = Role.Wolf;
                }

                float newFleetStrength = fleet.FleetStrength - originalFleetStrength;
                strengthToAdd -= newFleetStrength;
            }
        }

        /// <summary>
        /// Adds ships to defenderFleet until the added strength covers the request. Enais draws
        /// Electronic with a draw above 0.9, Bythos above 0.7, and otherwise picks 50/50 between
        /// the race's two weapon designs.
        /// </summary>
        private void ReinforceDefendFleet(Fleet fleet, float strengthToAdd)
        {
            while (strengthToAdd > 0)
            {
                ImmortalShipTypes shipType = ImmortalShipTypes.Laser;

                bool choosen = false;
                if (this.Race == Race.Enais)
                {
                    if (modInitiate.Random.NextDouble() > Immortal.EnaisAttackShipDefendProb)
                    {
                        shipType = ImmortalShipTypes.Electronic;
                        choosen = true;
                    }
                }
                else
                {
                    if (modInitiate.Random.NextDouble() > Immortal.BythosAttackShipDefendProb)
                    {
                        shipType = ImmortalShipTypes.Electronic;
                        choosen = true;
                    }
                }
                if(!choosen)
                {
                    if (this.Race == Race.Enais)
                    {
                        if (modInitiate.Random.NextDouble() > 0.5)
                            shipType = ImmortalShipTypes.Laser;
                        else
                            shipType = ImmortalShipTypes.AntiMatter;
                    }
                    else
                    {
                        if (modInitiate.Random.NextDouble() > 0.5)
                            shipType = ImmortalShipTypes.Plasma;
                        else
                            shipType = ImmortalShipTypes.Missile;
                    }
                }

                // Strength gain is measured on defenderFleet itself, which is also where each ship
                // is added.
                float originalFleetStrength = defenderFleet.FleetStrength;
                Ship s2 = null;

                s2 = new Ship(shipDesigns[shipType], Index);
                defenderFleet.AddShip(s2);
                if (shipType == ImmortalShipTypes.Electronic)
                {
                    s2.Role = Role.EWForward;
                }
                else if (shipType == ImmortalShipTypes.Orbital)
                {
                    s2.Role = Role.Unarmed;
                }
                else
                {
                    s2.Role = Role.Wolf;
                }

                float newFleetStrength = defenderFleet.FleetStrength - originalFleetStrength;
                strengthToAdd -= newFleetStrength;
            }
        }

        /// <summary>
        /// Builds the defender fleet with one Battleship-hull Defender ship at the capital.
        /// FindDefenderFleet later relies on that hull class to find it again.
        /// </summary>
        public void CreateInitialFleet()
        {
            defenderFleet = Fleet.CreateFleet(Index);
            defenderFleet.AddShip(new Ship(shipDesigns[ImmortalShipTypes.Defender], Index));
            defenderFleet.Order = FleetOrders.Repair;
            defenderFleet.Position = modInitiate.Stars[capitalIndex].GetNewFleetPosition();
        }

        /// <summary>
        /// Builds all seven designs, registers each with HullDesigns and stores it in shipDesigns.
        /// Each design name is the race name plus a suffix.
        /// </summary>
        public void CreateShipDesigns(bool initFromLoad)
        {
            CreateDefendShipDesign();
            CreateElectronicShipDesign();
            CreateOrbitalShipDesign();

            CreateAntiMatterShipDesign();
            CreateLaserShipDesign();

            CreatePlasmaeShipDesign();
            CreateMissileShipDesign();
        }

        private void CreateDefendShipDesign()
        {
            // The only Battleship design. Its weapons, shields and armor are far heavier than the
            // Destroyer designs below.
            HullDesign designToCreate = new HullDesign(HullClasses.Battleship, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 300;
            designToCreate.Engines[Sci_Engines.DuridiumEngine].NumberOfItemsInstalled = 1;
            if (this.Race == Race.Enais)
            {
                designToCreate.AntimatterWeapons[Sci_AntimatterWeapons.AntimatterCannon].NumberOfItemsInstalled = 50;
            }
            else
            {
                designToCreate.EnergyWeapons[Sci_EnergyWeapons.IonCannon].NumberOfItemsInstalled = 50;
            }
            designToCreate.MissileWeapons[Sci_MissileWeapons.PenetratorHeavyMissile].NumberOfItemsInstalled = 50;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 150;
            designToCreate.Shields[Sci_Shields.EnergyShield].NumberOfItemsInstalled = 10;
            designToCreate.Shields[Sci_Shields.HeatShield].NumberOfItemsInstalled = 10;
            designToCreate.Shields[Sci_Shields.MagneticShield].NumberOfItemsInstalled = 10;
            designToCreate.Shields[Sci_Shields.ReactiveShield].NumberOfItemsInstalled = 10;
            designToCreate.Name = this.Race.ToString() + " Defender";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Defender] = designToCreate;
        }

        private void CreateOrbitalShipDesign()
        {
            // The Orbital design carries UltraBeam planetary weapons. Adding one of these is what
            // gives a fleet HasPlanetaryWeapons in ReinforceAttackFleet.
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.PlanetaryWeapons[Sci_PlanetaryWeapons.UltraBeam].NumberOfItemsInstalled = 10;
            if (this.Race == Race.Enais)
            {
                designToCreate.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 5;
            }
            else
            {
                designToCreate.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 5;
            }
            designToCreate.Name = this.Race.ToString() + " Orbital";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Orbital] = designToCreate;
        }

        /// <summary>
        /// Enais gets TargetingScrambler and bomber bays, Bythos gets WeaponScrambler and fighter
        /// bays. This is the reverse of the Orbital design's bays.
        /// </summary>
        private void CreateElectronicShipDesign()
        {
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.Electronics[Sci_Electronics.ECM].NumberOfItemsInstalled = 3;
            if (this.Race == Race.Enais)
            {
                designToCreate.Electronics[Sci_Electronics.TargetingScrambler].NumberOfItemsInstalled = 5;
            }
            else
            {
                designToCreate.Electronics[Sci_Electronics.WeaponScrambler].NumberOfItemsInstalled = 5;
            }

            if (this.Race == Race.Enais)
            {
                designToCreate.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 5;
            }
            else
            {
                designToCreate.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 5;
            }

            designToCreate.Name = this.Race.ToString() + " Electronics";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Electronic] = designToCreate;
        }

        private void CreateLaserShipDesign()
        {
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.Shields[Sci_Shields.EnergyShield].NumberOfItemsInstalled = 5;
            designToCreate.EnergyWeapons[Sci_EnergyWeapons.PhotonBeam].NumberOfItemsInstalled = 4;
            designToCreate.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 3;
            designToCreate.EnergyWeapons[Sci_EnergyWeapons.ParticleAutocannon].NumberOfItemsInstalled = 2;
            designToCreate.Name = this.Race.ToString() + " Energy";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Laser] = designToCreate;
        }

        private void CreatePlasmaeShipDesign()
        {
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.Shields[Sci_Shields.HeatShield].NumberOfItemsInstalled = 5;
            designToCreate.PlasmaWeapons[Sci_PlasmaWeapons.PlasmaBeam].NumberOfItemsInstalled = 5;
            designToCreate.PlasmaWeapons[Sci_PlasmaWeapons.PlasmaBlaster].NumberOfItemsInstalled = 5;
            designToCreate.PlasmaWeapons[Sci_PlasmaWeapons.PlasmaAutocannon].NumberOfItemsInstalled = 2;
            designToCreate.Name = this.Race.ToString() + " Plasma";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Plasma] = designToCreate;
        }

        private void CreateAntiMatterShipDesign()
        {
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.Shields[Sci_Shields.MagneticShield].NumberOfItemsInstalled = 5;
            designToCreate.AntimatterWeapons[Sci_AntimatterWeapons.AntimatterBeam].NumberOfItemsInstalled = 5;
            designToCreate.AntimatterWeapons[Sci_AntimatterWeapons.AnitmatterBlaster].NumberOfItemsInstalled = 5;
            designToCreate.AntimatterWeapons[Sci_AntimatterWeapons.AntimatterCannon].NumberOfItemsInstalled = 2;
            designToCreate.Name = this.Race.ToString() + " Anti-matter";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.AntiMatter] = designToCreate;
        }

        private void CreateMissileShipDesign()
        {
            HullDesign designToCreate = new HullDesign(HullClasses.Destroyer, Index);
            designToCreate.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 30;
            designToCreate.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            designToCreate.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = 8;
            designToCreate.Shields[Sci_Shields.ReactiveShield].NumberOfItemsInstalled = 5;
            designToCreate.MissileWeapons[Sci_MissileWeapons.DevastatorTorpedo].NumberOfItemsInstalled = 6;
            designToCreate.PlasmaWeapons[Sci_PlasmaWeapons.PlasmaBlaster].NumberOfItemsInstalled = 4;
            designToCreate.HullEquipment[Sci_HullEquipment.CombatDrive].NumberOfItemsInstalled = 2;
            designToCreate.Name = this.Race.ToString() + " Missile";
            HullDesigns.AddHullDesign(designToCreate);
            shipDesigns[ImmortalShipTypes.Missile] = designToCreate;
        }

        /// <summary>
        /// Looks only at the first ship of each fleet. The inner break only leaves the ship loop,
        /// so the last fleet in enumeration order that is led by a Battleship becomes the defender.
        /// </summary>
        private void FindDefenderFleet()
        {
            if (defenderFleet == null)
            {
                foreach (Fleet f in OwnedFleets.Values)
                {
                    foreach (Ship s in f)
                    {
                        if (s.HullDesign.HullClass == HullClasses.Battleship)
                        {
                            defenderFleet = f;
                            break;
                        }
                        else
                        {
                            //Only the first ship of the fleet is checked
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the strongest fleet other than the defender to the given system. When no such
        /// fleet exists, it builds one, unlike CreateNewAttackFleet() without a minimum check.
        /// </summary>
        public void ForceAttack(PlanetarySystem system)
        {
            float highestStrength = float.MinValue;
            Fleet attackFleet = null;
            foreach (Fleet f in OwnedFleets.Values)
            {
                if (f == defenderFleet)
                {
                    continue;
                }
                if (f.FleetStrength > highestStrength)
                {
                    highestStrength = f.FleetStrength;
                    attackFleet = f;
                }
            }

            if (attackFleet != null)
            {
                AttackSystem(attackFleet, system);
            }
            else
            {
                //Här buldar vi ett nytt attackask.
                float strengthToAdd = totalPlayerFleetStrength * Immortal.attackFraction;
                strengthToAdd /= 2;//Additional turns before the fleet is complete
                strengthToAdd += Immortal.minimumAttackStrength;

                CreateNewAttackFleet(strengthToAdd);


                // The search above found no other fleet, so the first non-defender fleet here is
                // the one just created, if creation added it to OwnedFleets.
                foreach (Fleet f in OwnedFleets.Values)
                {
                    if (f == defenderFleet)
                    {
                        continue;
                    }
                    AttackSystem(f, system);
                    break;
                }
            }
        }

        public override void TurnUpdate()
        {
            base.TurnUpdate();

            //We have to reinit the sciences here
            //Else, the AI won't get the sciences
            //that has been recently added by the 
            //CrewAssigner method
            if (modInitiate.TurnNo == 1)
            {
                InitSciences();
            }

            UpdateStrengthValues();

            // Needed after loading, since defenderFleet is not saved.
            if (defenderFleet == null)
            {
                FindDefenderFleet();
            }

            // Creation is checked from turn 31 on. Each time the counter runs out, a new wait is
            // drawn from Next(10, 20), and a fleet is only built while fewer than two attack
            // fleets exist beside the defender.
            if (modInitiate.TurnNo > Immortal.turnsBeforeAttacking)
            {
                turnsUntilFleetCreation--;
                if (turnsUntilFleetCreation <= 0)
                {
                    turnsUntilFleetCreation = modInitiate.Random.Next(Immortal.turnsBetweenBuildingAttackFleets, Immortal.turnsBetweenAttacking);
                    if (OwnedFleets.Count < Immortal.desiredNumberOfAttackFleets + 1)
                    {
                        CreateNewAttackFleet();
                    }
                }
            }

            // The attack countdown only runs while at least one fleet besides a possible defender
            // exists. When goneMad is set, waits are drawn from Next(0, 14) instead of Next(20,
            // 40).
            if (OwnedFleets.Count > 1)
            {
                turnsUntilAttack--;

                if (turnsUntilAttack <= 0)
                {
                    if (goneMad)
                    {
                        turnsUntilAttack = modInitiate.Random.Next(0, Immortal.turnsBetweenAttacking - 6);
                    }
                    else
                    {
                        turnsUntilAttack = modInitiate.Random.Next(Immortal.turnsBetweenAttacking, Immortal.turnsBeforeAttacking + 10);
                    }

                    // Only one fleet attacks per countdown: the first one that is not the
                    // defender, has planetary weapons, counts as idle and lies within 500 of the
                    // capital.
                    foreach (Fleet f in OwnedFleets.Values)
                    {
                        if (f != defenderFleet && f.HasPlanetaryWeapons)
                        {
                            if (IsAttackFleetIdle(f))
                            {
                                float dist = Vector3.Length(f.Position - Capital.Position);
                                if (dist < 500)
                                {
                                    AttackWithIdleAttackFleet(f);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            foreach (Fleet f in OwnedFleets.Values)
            {
                if (f != defenderFleet)
                {
                    if (IsAttackFleetIdle(f))
                    {
                        SendIdleFleetHome(f);
                    }
                }
            }

            // Fleets within 500 of the capital count as home. Only fleets farther out get the
            // bombardment check.
            foreach (Fleet f in OwnedFleets.Values)
            {
                if (f != defenderFleet)
                {
                    float dist = Vector3.Length(f.Position - Capital.Position);
                    if (dist >= 500)
                    {
                        UpdateAttackFleet(f);
                    }
                }
            }

            // The counter is only reset when a defender fleet with ships exists. Otherwise it
            // keeps falling below zero, and home attack fleets are reinforced every turn.
            if (turnsUntilReinforce <= 0)
            {
                if (defenderFleet != null && defenderFleet.ShipCount > 0)
                {
                    turnsUntilReinforce = modInitiate.Random.Next(Immortal.turnsBetweenReinforce, Immortal.turnsBetweenReinforce * 2);
                    // Reinforcement is triggered when the defender falls below total × 0.125 +
                    // 30000. The amount added in ReinforceDefendFleet() uses the one-sixth share
                    // instead.
                    if (defenderFleet.FleetStrength <
                        totalPlayerFleetStrength * Immortal.attackFraction + Immortal.minimumDefenseStrength)
                    {
                        ReinforceDefendFleet();
                    }
                }
                // Every non-defender fleet within 500 of the capital is topped up in the same
                // round as the defender.
                foreach (Fleet f in OwnedFleets.Values)
                {
                    if (f != defenderFleet)
                    {
                        float dist = Vector3.Length(f.Position - Capital.Position);
                        if (dist < 500)
                        {
                            ReinforceAttackFleet(f);
                        }
                    }
                }

            }

            turnsUntilReinforce--;
        }


        /// <summary>
        /// Sums fleet strength over every active player and separately over this player's own
        /// fleets.
        /// </summary>
        private void UpdateStrengthValues()
        {
            totalPlayerFleetStrength = 0;
            foreach (Player p in modInitiate.ActivePlayers.Values)
            {
                foreach (Fleet f in p.OwnedFleets.Values)
                {
                    totalPlayerFleetStrength += f.FleetStrength;
                }
            }

            myFleetStrength = 0;
            foreach (Fleet f in OwnedFleets.Values)
            {
                myFleetStrength += f.FleetStrength;
            }
        }

        private void ReinforceDefendFleet()
        {
            // Example: total 120000 gives 20000 + 30000 = 50000. With a defender at 45000 the gap
            // is 5000, capped to 3000.
            float strengthToAdd = totalPlayerFleetStrength * Immortal.defenseFraction + Immortal.minimumDefenseStrength - defenderFleet.FleetStrength;
            float actualStrengthToAdd = Math.Min(strengthToAdd, Immortal.maxStrengthBuildUp);
            ReinforceDefendFleet(defenderFleet, actualStrengthToAdd);
        }

        private void ReinforceAttackFleet(Fleet fleet)
        {
            // Example: total 100000 gives 6250. A fleet at 5000 receives 1250. A fleet above 6250
            // gets a negative request and no ship.
            float strengthToAdd = totalPlayerFleetStrength * Immortal.attackFraction / 2 - fleet.FleetStrength;
            float actualStrengthToAdd = Math.Min(strengthToAdd, Immortal.maxStrengthBuildUp);

            ReinforceAttackFleet(fleet, actualStrengthToAdd);
        }

        /// <summary>
        /// Example: a total of 30000 gives 3750, halved to 1875, which is below 2000, so no fleet
        /// is created.
        /// </summary>
        private void CreateNewAttackFleet()
        {
            float strengthToAdd = totalPlayerFleetStrength * Immortal.attackFraction;
            strengthToAdd /= 2;//Additional turns before the fleet is complete
            if (strengthToAdd > Immortal.minimumAttackStrength)
            {
                CreateNewAttackFleet(strengthToAdd);
            }
        }

        /// <summary>
        /// Picks a random active player flagged at war, then a random colonized system of theirs
        /// that is not a capital. Nothing happens when either list is empty.
        /// </summary>
        private void AttackWithIdleAttackFleet(Fleet fleet)
        {
            List<Player> possibleAttackTargets = new List<Player>();
            foreach (Player p in modInitiate.ActivePlayers.Values)
            {
                if (isAtWar[p])
                {
                    possibleAttackTargets.Add(p);
                }
            }

            if (possibleAttackTargets.Count > 0)
            {
                Player target = possibleAttackTargets[modInitiate.Random.Next(0, possibleAttackTargets.Count)];
                List<PlanetarySystem> possibleAttackSystems = new List<PlanetarySystem>();
                foreach (PlanetarySystem system in target.ColonizedSystems.Values)
                {
                    if (system.SystemType == SystemTypes.Capital)
                        continue;
                    possibleAttackSystems.Add(system);
                }
                if (possibleAttackSystems.Count > 0)
                {
                    PlanetarySystem system = possibleAttackSystems[modInitiate.Random.Next(0, possibleAttackSystems.Count)];
                    AttackSystem(fleet, system);
                }
            }
        }

        /// <summary>
        /// Replaces any route with a single waypoint to the target under an Eliminate order.
        /// </summary>
        private void AttackSystem(Fleet fleet, PlanetarySystem system)
        {
            fleet.Order = FleetOrders.Eliminate;
            fleet.WayPoints.Clear();
            fleet.SetWayPoint(system.Position, true, true);
        }

        /// <summary>
        /// Same as AttackSystem with the capital as the destination, so a returning fleet keeps its
        /// Eliminate order.
        /// </summary>
        private void SendIdleFleetHome(Fleet fleet)
        {
            fleet.Order = FleetOrders.Eliminate;
            fleet.WayPoints.Clear();
            fleet.SetWayPoint(Capital.Position, true, true);
        }

        /// <summary>
        /// Once a fleet is within 1500 of its first waypoint, or orbits a system owned by someone
        /// else, it switches to OrbitalBombardment. It is not switched back here.
        /// </summary>
        private void UpdateAttackFleet(Fleet fleet)
        {
            
            if (fleet.Order != FleetOrders.OrbitalBombardment)
            {
                if (fleet.WayPoints.Count > 0)
                {
                    float dist = Vector3.Length(fleet.Position - fleet.WayPoints.First.Value.Position);
                    if (dist < 1500)
                        fleet.Order = FleetOrders.OrbitalBombardment;
                }
                if (fleet.InOrbit)
                {
                    if (fleet.AtPlanetarySystem.Owner != this)
                    {
                        fleet.Order = FleetOrders.OrbitalBombardment;
                    }
                }
            }
        }

        /// <summary>
        /// A fleet without planetary weapons is always idle. A fleet with no waypoints is idle when
        /// a draw exceeds 0.95, when no system lies within 100 of it, or when none of those systems
        /// is colonized by a Human or AI player. A fleet that still has waypoints is never idle.
        /// </summary>
        private bool IsAttackFleetIdle(Fleet fleet)
        {
            if (!fleet.HasPlanetaryWeapons)
                return true;

            if (fleet.WayPoints.Count == 0)
            {
                if (modInitiate.Random.NextDouble() > 0.95f)
                    return true;
                List<PlanetarySystem> systems = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(
                    new NewStarmapStuff.CollisionDetection.BoundingSphere(fleet.Position, 100));
                if (systems.Count == 0)
                    return true;
                bool colonizedSystems = false;
                foreach (PlanetarySystem system in systems)
                {
                    if (system.IsColonized)
                    {
                        if (system.Owner.Active == PlayerType.AI ||
                            system.Owner.Active == PlayerType.Human)
                        {
                            colonizedSystems = true;
                        }
                    }
                }
                if (!colonizedSystems)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
