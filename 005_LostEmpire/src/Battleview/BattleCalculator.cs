/*
 * Simulates a fleet battle frame by frame and records each frame into a BattleRecorder. The battle
 * can take place at a planetary system with a planet defense. CalculateBattle seeds the shared
 * BattleRandom, builds BattleShip wrappers plus fighters, bombers and drones, places them in rows
 * and loads troops into them. It then loops, updating ships, the planet defense and shots, until
 * the fight winds down or maxFrames frames exist. Ship and shot events feed private handlers that
 * add shots and prune the shared side lists. Afterwards losses, hitpoints, army sizes and planet
 * state are written back, a ground battle may start, and listeners are notified.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;
using ExcelLoader;
using LostEmpire.Battleview.Behaviors;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.Battleview
{
    class BattleCalculator
    {
        /// <summary>
        /// Raised once at the very end of CalculateBattle, after CleanUp. The defender is the
        /// defending fleet's owner, or the system owner when there is no defending fleet, and it
        /// may then be null.
        /// </summary>
        public delegate void BattleEvent(BattleResult result, Player defender, Player attacker);
        /// <summary>
        /// Raised once per simulated frame when subscribed. Progress is the recorded frame count
        /// divided by maxFrames plus the remaining wind-down frames, so the ratio rises faster once
        /// the countdown starts.
        /// </summary>
        public delegate void CalculatingProgressEvent(float progress, string progressText);

        /// <summary>
        /// Upper bound on how many remote ships of one type are actually simulated per side. Larger
        /// counts are folded into stronger ships by CalcNumberOfFullRemoteShips and
        /// CreateRemoteShips, so 45 fighter bays still yield 20 fighters.
        /// </summary>
        private const int maxPhysicalRemoteShips = 20;
        public event BattleEvent BattleFinished;
        public event CalculatingProgressEvent CalculatingProgress;

        /// <summary>
        /// Supplies the behavior objects looked up by Behavior value. Real ships are constructed
        /// with the entry for their cast Role, fighters and drones later get the Fighter entry, and
        /// bombers get the Bomber entry.
        /// </summary>
        private BehaviorManager behaviorManager;
        private Fleet defendingFleet;
        private Fleet attackingFleet;
        /// <summary>
        /// Set only when the battle takes place at a system that has a PlanetaryDefense; otherwise
        /// it stays null. CleanUp resets it so that a later battle without a system does not see
        /// the previous planet.
        /// </summary>
        private PlanetDefense planetDefense;
        /// <summary>
        /// Hard cap on recorded frames. The loop stops once the recorder holds this many frames,
        /// even if both sides are still fighting; the constructor sets it to 2500.
        /// </summary>
        private int maxFrames;
        /// <summary>
        /// When true, dead ships are not removed from their game fleets and survivors do not get
        /// their battle hitpoints copied back.
        /// </summary>
        private bool doNotKillShips;
        /// <summary>
        /// Every BattleShip of both sides, defenders first. Dead ships are never taken out of this
        /// list; they only have Alive set to false.
        /// </summary>
        private List<BattleShip> allShips;
        /// <summary>
        /// This list instance is also the Friends list of every defender and the Enemies list of
        /// every attacker. RemoveShip therefore shrinks it as ships die, and its Count equals the
        /// defenders still fighting, which the end-of-battle result relies on.
        /// </summary>
        private List<BattleShip> defendingShips;
        /// <summary>
        /// Shared the same way as defendingShips: it is the Friends list of every attacker and the
        /// Enemies list of every defender.
        /// </summary>
        private List<BattleShip> attackingShips;
        /// <summary>
        /// Shots currently in flight; the fire handlers add to it while ships and the planet
        /// defense update.
        /// </summary>
        private List<BattleShot> shots;
        /// <summary>
        /// Shots whose hit handler ran during the current pass over shots. They are removed only
        /// after that pass, because shots cannot be modified while it is being enumerated.
        /// </summary>
        private List<BattleShot> shotsToRemove;
        /// <summary>
        /// Electronic effects currently active. The start and end events maintain it, and every
        /// recorded frame includes its contents.
        /// </summary>
        private List<ElectronicTarget> electronics;
        private GameLogic.PlanetarySystem atThisSystem;
        private bool bombardSystem;
        /// <summary>
        /// True while no defending BattleShip, remote ships included, is alive. CalcDefendersLeft
        /// recomputes it after every removal, and it gates planetary weapon fire in the loop and
        /// the invasion after the battle.
        /// </summary>
        private bool noDefendersLeft;
        private int frames;

        /// <summary>
        /// Battle length cap read by the main loop, so it has to be set before CalculateBattle is
        /// called.
        /// </summary>
        public int MaxFrames
        {
            get { return maxFrames; }
            set { maxFrames = value; }
        }

        public bool DoNotKillShips
        {
            get { return doNotKillShips; }
            set { doNotKillShips = value; }
        }

        /// <summary>
        /// Only containers that outlive a single battle are created here; CreateAllShips rebuilds
        /// the ship lists for each battle and CleanUp empties the shot and electronics lists.
        /// </summary>
        public BattleCalculator()
        {
            behaviorManager = new BehaviorManager();
            shots = new List<BattleShot>();
            shotsToRemove = new List<BattleShot>();
            electronics = new List<ElectronicTarget>();

            maxFrames = 2500;
        }

        /// <summary>
        /// Seeds from the current clock. In the default unchecked context the int cast keeps only
        /// the low 32 bits of the tick count; the chosen seed is still carried by the finished game
        /// event raised in the seeded overload.
        /// </summary>
        public BattleResult CalculateBattle(GameLogic.PlanetarySystem atThisSystem, GameLogic.Fleet defendingFleet, GameLogic.Fleet attackingFleet,
            bool bombardSystem, out BattleRecorder battleRecorder, out GroundBattle groundBattle)
        {
            return CalculateBattle((int)DateTime.Now.Ticks, atThisSystem, defendingFleet, attackingFleet, bombardSystem, out battleRecorder, out groundBattle);
        }

        /// <summary>
        /// Runs a full battle with the given seed and returns the result. The recording and any
        /// ground battle come back through the out parameters; groundBattle stays null unless the
        /// attackers land troops against a defending army.
        /// </summary>
        public BattleResult CalculateBattle(int seed, GameLogic.PlanetarySystem atThisSystem, GameLogic.Fleet defendingFleet, GameLogic.Fleet attackingFleet,
            bool bombardSystem, out BattleRecorder battleRecorder, out GroundBattle groundBattle)
        {
            // Replaces the shared static generator, so every draw made through BattleRandom.Random
            // during this battle follows from the seed.
            BattleRandom.Random = new Random(seed);
            // Draw also remains the result when both sides still have ships after the frame limit,
            // because none of the three checks after the loop matches.
            BattleResult result = BattleResult.Draw;
            groundBattle = null;

            this.atThisSystem = atThisSystem;
            this.defendingFleet = defendingFleet;
            this.attackingFleet = attackingFleet;
            this.bombardSystem = bombardSystem;

            int atThisSystemIndex = -1;
            int atThisSystemPlanetType = -1;
            // Both angles are uniform in [0, 2π). When the star angle is below π/2 or above 3π/2,
            // the system angle is turned by half a turn. For example, starRot 0.3 adds π to
            // systemRot, while starRot 3.0 leaves it alone.
            float starRot = (float)(BattleRandom.Random.NextDouble() * Math.PI * 2.0);
            float systemRot = (float)(BattleRandom.Random.NextDouble() * Math.PI * 2.0);

            if (starRot < Math.PI / 2.0 || starRot > Math.PI * 1.5)
            {
                systemRot += (float)Math.PI;
            }

            // Without a system, the index and planet type stay -1 and are recorded that way.
            if (atThisSystem != null)
            {
                atThisSystemIndex = atThisSystem.Index;
                atThisSystemPlanetType = atThisSystem.Planets[atThisSystem.MainPlanet].Type;
            }

            battleRecorder = new BattleRecorder();
            // Next(1, 6) returns a value from 1 to 5 inclusive. This draw and the two angle draws
            // happen before ship creation, so reordering them shifts every later draw of the
            // seeded sequence.
            battleRecorder.Init(atThisSystemIndex, atThisSystemPlanetType, starRot, systemRot, BattleRandom.Random.Next(1, 6));

            // The order matters: PositionShips buckets ships by behavior, and FillArmiesIntoShips
            // walks the side lists, and CreateAllShips builds both of those. Defenders start
            // around z = +1000 and attackers around z = -1000.
            CreateAllShips();
            PositionShips(new Vector3(0, 0, 1000), new Vector3(0, 0, -1000));
            FillArmiesIntoShips();

            // Runs before the simulation, so the per-class counts and averages describe the fleets
            // as they entered the battle.
            FillInfoIntoBattleRecording(atThisSystem, battleRecorder);

            // Writes the starting roster. Real ships carry a Ship with a hull design, while
            // fighters, bombers and drones have none and take the else branch.
            foreach (BattleShip bShip in allShips)
            {
                if (bShip.Ship != null)
                {
                    // Stats are copied from the hull design at battle start; Range is filled in
                    // below from the longest weapon.
                    RecordedStartShip rShip = new RecordedStartShip(bShip.ID, bShip.Race, bShip.HullClass, bShip.Type,
                        bShip.Ship.Role, bShip.Scale, bShip.Size, bShip.MaxHitpoints, bShip.ShieldHitPoints, bShip.AttackPower,
                        bShip.Ship.HullDesign.DefensivePower, bShip.Ship.HullDesign.ElectronicWarfarePower, bShip.Ship.HullDesign.Range,
                        bShip.Ship.HullDesign.CombatSpeed, bShip.Ship.HullDesign.BuildCost, bShip.Ship.HullDesign.CreditsUpkeep, bShip.Ship.HullDesign.Name);

                    // Only four kinds of hull equipment appear in the roster, and each only when
                    // at least one item is installed.
                    if (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.CombatDrive].NumberOfItemsInstalled > 0)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.CombatDrive].NumberOfItemsInstalled,
                            bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.CombatDrive].Science.Data.Name, bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.CombatDrive].Science.Level));
                    }

                    if (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled > 0)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled,
                            bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.ReactiveArmor].Science.Data.Name, bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.ReactiveArmor].Science.Level));
                    }

                    if (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled > 0)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled,
                            bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].Science.Data.Name, bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].Science.Level));
                    }

                    if (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled > 0)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled,
                            bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].Science.Data.Name, bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].Science.Level));
                    }

                    // Longest range among the design's weapons; it stays 0 for an unarmed design.
                    float maxRange = 0;

                    List<ShipWeapon> weapons = bShip.Ship.HullDesign.GetWeapons();
                    foreach (ShipWeapon sw in weapons)
                    {
                        if (sw.weapon.Data.Range > maxRange)
                        {
                            maxRange = sw.weapon.Data.Range;
                        }

                        rShip.Equipment.Add(new RecordedStartEquipment(sw.amount, sw.weapon.Data.Name, sw.weapon.Level));
                    }

                    rShip.Range = maxRange;

                    List<ShipShield> shields = bShip.Ship.HullDesign.GetShields();
                    foreach (ShipShield ss in shields)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(ss.amount, ss.shield.Data.Name, ss.shield.Level));
                    }

                    // This local list shadows the electronics field, so the field of active
                    // electronic effects is not touched here.
                    List<ShipElectronic> electronics = bShip.Ship.HullDesign.GetElectronics();
                    foreach (ShipElectronic se in electronics)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(se.amount, se.electronic.Data.Name, se.electronic.Level));
                    }

                    List<ShipPlanetaryWeapon> planetaryWeapons = bShip.Ship.HullDesign.GetPlanetaryWeapons();
                    foreach (ShipPlanetaryWeapon sw in planetaryWeapons)
                    {
                        rShip.Equipment.Add(new RecordedStartEquipment(sw.amount, sw.PlanetaryWeapon.Data.Name, sw.PlanetaryWeapon.Level));
                    }

                    battleRecorder.Ships.Add(rShip);
                }
                else
                {
                    // Remote ships are built with a single weapon in CreateFighter, CreateBomber
                    // or CreateDrone, so index 0 is their only weapon. Its damage is recorded as
                    // attack power and its range as range. The role is Wolf, and the design fields
                    // are zero or empty.
                    RecordedStartShip rShip = new RecordedStartShip(bShip.ID, bShip.Race, bShip.HullClass, bShip.Type, GameLogic.Role.Wolf, bShip.Scale, bShip.Size, bShip.MaxHitpoints,
                        bShip.ShieldHitPoints, bShip.Weapons[0].Damage, 0, 0, bShip.Weapons[0].Range, 0, 0, 0, "");
                    // Recorded at level 1 with the weapon's amount and name.
                    rShip.Equipment.Add(new RecordedStartEquipment(bShip.Weapons[0].Amount, bShip.Weapons[0].Name, 1));

                    battleRecorder.Ships.Add(rShip);
                }
            }

            // create planet defense
            if (atThisSystem != null && atThisSystem.PlanetaryDefense != null)
            {
                // Row-vector transform: the point is scaled by 5, moved 8500 along -z, then
                // pitched by starRot about the x axis. With starRot 0 the planet lands at (0, 0,
                // -58500), since -10000 times 5 is -50000, minus 8500.
                Matrix defensePosition = Matrix.Scaling(5.0f, 5.0f, 5.0f) * Matrix.Translation(new Vector3(0, 0, -8500.0f)) * Matrix.RotationYawPitchRoll(0, starRot, 0);
                Vector3 planetPosition = Vector3.TransformCoordinate(new Vector3(0, 0, -10000), defensePosition);

                float planetShieldStrength = 0;
                float planetAttackStrength = 0;

                // The planet's shield strength becomes the planet defense's hitpoints, and the
                // defending army's strength becomes its attack strength.
                planetShieldStrength = (atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense.PlanetaryShieldStrength;
                planetAttackStrength = (atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense.DefendingArmy.ArmyStrength;

                planetDefense = new PlanetDefense(atThisSystem as GameLogic.PlanetarySystem, planetPosition, 50000, planetShieldStrength, planetAttackStrength);
                // Planet shots are created through planetDefense_Fire and resolved in
                // shot_HitFromPlanet.
                planetDefense.Fire += new PlanetDefense.FireEvent(planetDefense_Fire);
            }

            // find out if there are some ships belonging to the defending player alive
            CalcDefendersLeft();

            // Avoid lists are computed once, after positioning and before the first frame.
            foreach (BattleShip bShip in allShips)
            {
                bShip.Behavior.CalcAvoidList(bShip, bShip.Enemies);
            }

            // Wind-down counter: it drops by one on each frame that has no shots in flight and
            // where the battle looks over, and the loop ends at zero. Decrements are never undone,
            // so the 40 such frames need not be consecutive.
            int lastFrames = 40;

            do
            {
                // allWolves ends up true only when no shots are in flight, no living real ship has
                // weapons, and the two sides do not both still have living remote ships.
                // planetaryWeaponsFound records whether any attacker fired a planetary weapon this
                // frame.
                bool allWolves = true;
                bool planetaryWeaponsFound = false;

                // Ships act on their shared Friends and Enemies lists. Shots they fire arrive
                // through ship_Fire and are updated in this same frame.
                foreach (BattleShip bShip in allShips)
                {
                    bShip.Update(bShip.Friends, bShip.Enemies);
                }

                // The planet fires at the attackers unless the attacking fleet's owner owns the
                // system. In that case it fires at the defending ships, and only while there are
                // any.
                if (planetDefense != null)
                {
                    if (planetDefense.System.Owner != attackingFleet.Owner)
                    {
                        planetDefense.Update(attackingShips);
                    }
                    else if (defendingShips != null && defendingShips.Count > 0)
                    {
                        planetDefense.Update(defendingShips);
                    }
                }

                // Planetary weapons are used only once every defending ship is dead and a planet
                // defense exists.
                if (noDefendersLeft)
                {
                    if (planetDefense != null)
                    {
                        foreach (BattleShip bShip in attackingShips)
                        {
                            // UpdatePlanetaryWeapons is evaluated first, so every ship is updated
                            // each frame even after one has returned true.
                            planetaryWeaponsFound = bShip.UpdatePlanetaryWeapons(bShip.Friends, bShip.Enemies, bombardSystem) || planetaryWeaponsFound;
                        }
                    }
                }

                // Hit handlers queue spent shots into shotsToRemove while shots is being
                // enumerated, and removal waits until that pass ends.
                shotsToRemove.Clear();
                foreach (BattleShot shot in shots)
                {
                    shot.Update();
                }
                foreach (BattleShot shot in shotsToRemove)
                {
                    shots.Remove(shot);
                }

                // Stored after every update of the frame, so the next frame sees where each ship
                // ended this one.
                foreach (BattleShip bShip in allShips)
                {
                    bShip.PositionLast = bShip.Position;
                }

                // Recording after the updates makes each frame show the end state of its step. The
                // frame count this adds drives the loop limit and the progress value.
                RecordEntities(battleRecorder);

                // End conditions are checked only when no shot is in flight, so pending hits
                // always resolve before the countdown moves.
                if (shots.Count <= 0)
                {
                    foreach (BattleShip bShip in allShips)
                    {
                        // Fighters, bombers and drones are not of Type Ship. Only a living real
                        // ship with at least one weapon keeps the battle going here.
                        if (bShip.Alive && bShip.Type == BattleShip.ShipType.Ship && bShip.Weapons.Count > 0)
                        {
                            allWolves = false;
                            break;
                        }
                    }

                    // Without armed real ships, the fight still goes on while both sides have a
                    // living remote ship. Remote ships left on only one side count as over.
                    if (allWolves)
                    {
                        bool defendersAlive = false;
                        foreach (BattleShip bShip in defendingShips)
                        {
                            if (bShip.Type != BattleShip.ShipType.Ship && bShip.Alive)
                            {
                                defendersAlive = true;
                                break;
                            }
                        }

                        bool attackersAlive = false;
                        foreach (BattleShip bShip in attackingShips)
                        {
                            if (bShip.Type != BattleShip.ShipType.Ship && bShip.Alive)
                            {
                                attackersAlive = true;
                                break;
                            }
                        }

                        if (defendersAlive)
                        {
                            if (attackersAlive)
                            {
                                allWolves = false;
                            }
                        }
                    }

                    // Without a planet, a frame counts down when either side list is empty or
                    // allWolves holds. Dead ships leave the side lists, so an empty list means
                    // that side lost everything, remote ships included.
                    if (planetDefense == null)
                    {
                        if (defendingShips.Count <= 0 || attackingShips.Count <= 0 || allWolves)
                        {
                            lastFrames--;
                        }
                    }
                    else
                    {
                        // With a planet defense, the frame must also be free of planetary weapon
                        // fire, and IsFinished must report the planet done.
                        if (!planetaryWeaponsFound)
                        {
                            if (defendingShips.Count <= 0 || attackingShips.Count <= 0 || allWolves)
                            {
                                if (planetDefense.IsFinished)
                                {
                                    lastFrames--;
                                }
                            }
                        }
                    }
                }

                // Example: with maxFrames 2500 and lastFrames 40, frame 1270 reports 1270 / 2540 =
                // 0.5.
                if (CalculatingProgress != null)
                {
                    CalculatingProgress((float)battleRecorder.Frames.Count / (float)(maxFrames + lastFrames), "Frame : " + battleRecorder.Frames.Count.ToString() + " / " + (maxFrames + lastFrames).ToString());
                }
            }
            while (lastFrames > 0 && battleRecorder.Frames.Count < maxFrames);

            // Side list counts equal the ships still alive, because RemoveShip pulled the dead
            // from these shared lists. Both empty gives a draw, and one empty gives the other side
            // the win.
            if (defendingShips.Count <= 0 && attackingShips.Count <= 0)
            {
                result = BattleResult.Draw;
            }
            else if (defendingShips.Count <= 0 && attackingShips.Count > 0)
            {
                result = BattleResult.AttackersWon;
            }
            else if (defendingShips.Count > 0 && attackingShips.Count <= 0)
            {
                result = BattleResult.DefendersWon;
            }

            // Troops surviving in living ships, summed per side; these sums become the fleets'
            // army sizes below.
            float defendingArmySize = 0;
            float attackingArmySize = 0;

            // do this only if we play a game and not if we play a "benchmark"
            if (!doNotKillShips)
            {
                // Only real ships map back to a game Ship; remote ships exist only for the battle.
                foreach (BattleShip bShip in allShips)
                {
                    if (bShip.Ship != null)
                    {
                        if (!bShip.Alive)
                        {
                            if (bShip.Defending)
                            {
                                // Destroyed ships leave their game fleet, and the Defending flag
                                // set in CreateAllShips picks which fleet.
                                this.defendingFleet.RemoveShip(bShip.Ship);
                            }
                            else
                            {
                                this.attackingFleet.RemoveShip(bShip.Ship);
                            }
                        }
                        else
                        {
                            // Damage carries over with the fractional part dropped, so 12.7 battle
                            // hitpoints become 12.
                            bShip.Ship.HitPoints = (int)bShip.HitPoints;
                            if (bShip.Defending)
                            {
                                defendingArmySize += bShip.ArmySize;
                            }
                            else
                            {
                                attackingArmySize += bShip.ArmySize;
                            }
                        }
                    }
                }
            }

            // Troops aboard destroyed ships are lost. An army of 10 spread 4, 3 and 3 over three
            // ships comes back as 6 if the ship holding 4 dies.
            if (defendingFleet != null && defendingFleet.army != null)
            {
                defendingFleet.army.Size = (int)defendingArmySize;
            }

            if (attackingFleet != null)
            {
                if (attackingFleet.army != null)
                {
                    attackingFleet.army.Size = (int)attackingArmySize;
                }

                // The planet's shield strength is set to what is left of the planet defense's
                // hitpoints, truncated to int.
                if (atThisSystem != null && (atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense != null)
                {
                    (atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense.PlanetaryShieldStrength = (int)planetDefense.HitPoints;
                }

                // An invasion is attempted only when every defending ship is gone, the attackers
                // did not come to bombard, and they still carry troops.
                if (noDefendersLeft && !bombardSystem)
                {
                    if (attackingFleet.army != null && attackingFleet.army.Size > 0)
                    {
                        if (planetDefense != null)
                        {
                            // Troops land only once the planet defense is shot down. A defending
                            // army with strength left means a ground battle; otherwise the planet
                            // is captured outright.
                            if (planetDefense.HitPoints <= 0)
                            {
                                if ((atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense.DefendingArmy != null && (atThisSystem as GameLogic.PlanetarySystem).PlanetaryDefense.DefendingArmy.ArmyStrength > 0)
                                {
                                    // The first landing creates the GroundBattle returned to the
                                    // caller and makes the fleet's army the system's attacking
                                    // army. Later landings only add their size to the army already
                                    // there.
                                    if ((atThisSystem as GameLogic.PlanetarySystem).AttackingArmy == null)
                                    {
                                        groundBattle = new GroundBattle(attackingFleet.army, atThisSystem as GameLogic.PlanetarySystem);
                                        (atThisSystem as GameLogic.PlanetarySystem).AttackingArmy = attackingFleet.army;
                                    }
                                    else
                                    {
                                        (atThisSystem as GameLogic.PlanetarySystem).AttackingArmy.Size += attackingFleet.army.Size;
                                    }

                                    // The troops now belong to the planet, so the fleet is given a
                                    // new army of size 0.
                                    attackingFleet.army = new Army(attackingFleet.Owner, 0, attackingFleet.Index, Army.PositionTypes.fleet);
                                }
                                else
                                {
                                    result = BattleResult.CapturedPlanet;
                                }
                            }
                        }
                        else
                        {
                            // Without a planet defense, the result becomes CapturedPlanet as soon
                            // as the defenders are gone and troops are aboard.
                            result = BattleResult.CapturedPlanet;
                        }
                    }
                }
            }

            // Reads the side lists, so it must run before CleanUp clears them.
            FillInfoIntoBattleRecordingAfterBattle(defendingFleet, attackingFleet, battleRecorder);

            // Scavengers: the winner gains minerals equal to Data1 percent of the build cost of
            // every destroyed real ship, its own losses included. With Data1 25 and 800 in
            // destroyed build cost, the stock rises by 200. This must run before CleanUp empties
            // allShips.
            if (result == BattleResult.AttackersWon)
            {
                if (attackingFleet != null && attackingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.Scavengers] != null)
                {
                    float scavCount = (attackingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.Scavengers].Data1 / 100.0f);
                    attackingFleet.Owner.MineralStock += (int)(CalculateDeadBuildCost() * scavCount);
                }
            }
            else if (result == BattleResult.DefendersWon)
            {
                if (defendingFleet != null && defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.Scavengers] != null)
                {
                    float scavCount = (defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.Scavengers].Data1 / 100.0f);
                    defendingFleet.Owner.MineralStock += (int)(CalculateDeadBuildCost() * scavCount);
                }
            }

            // Clears the lists shared with the ship objects and drops the planet defense; the
            // result and the out parameters are not affected.
            CleanUp();

            battleRecorder.Result = result;
            if (BattleFinished != null)
            {
                // Falls back to the system owner when there is no defending fleet, and to null
                // when there is neither.
                Player defender = defendingFleet != null ? defendingFleet.Owner : (atThisSystem != null ? atThisSystem.Owner : null);
                BattleFinished(result, defender, attackingFleet.Owner);
            }

            // The game event carries the seed with the system, defending fleet and attacking fleet
            // indices. A missing system or defending fleet is reported as -1.
            if (modInitiate.GameCreated)
            {
                GameEventsManager.Instance.RaiseEvent(GameEvents.battleCalculator_BattleFinished,
                    new battleCalculator_BattleFinished_Data(seed, atThisSystem != null ? atThisSystem.Index : -1, defendingFleet != null ? defendingFleet.Index : -1, attackingFleet.Index));
            }

            return result;
        }

        /// <summary>
        /// Sums the build cost of destroyed real ships on both sides; remote ships have no Ship and
        /// add nothing.
        /// </summary>
        private float CalculateDeadBuildCost()
        {
            float result = 0;
            foreach (BattleShip bShip in allShips)
            {
                if (bShip.Ship != null && !bShip.Alive)
                {
                    result += bShip.Ship.HullDesign.BuildCost;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a remote ship count into a per-ship multiplier and a remainder. 45 gives
        /// multiplier 2 with 5 ships taking one more share, and 13 gives multiplier 0 and 13.
        /// </summary>
        public void CalcNumberOfFullRemoteShips(int totalNumberOfRemoteShips, out int multiplier, out int shipsWithOneMoreMultiplier)
        {
            multiplier = totalNumberOfRemoteShips / maxPhysicalRemoteShips;
            shipsWithOneMoreMultiplier = totalNumberOfRemoteShips % maxPhysicalRemoteShips;
        }

        /// <summary>
        /// Fills the recorder header before the battle: turn, system name, both players and fleet
        /// strengths, and per hull class counts and averages. It also sums weapon, hull equipment
        /// and electronics counts per hull class. Remote ships are skipped throughout because they
        /// have no Ship.
        /// </summary>
        private void FillInfoIntoBattleRecording(GameLogic.PlanetarySystem atThisSystem, BattleRecorder battleRecorder)
        {
            battleRecorder.TurnNo = modInitiate.TurnNo;
            if (atThisSystem == null)
            {
                battleRecorder.AtPlanetarySystemName = "";
            }
            else
            {
                battleRecorder.AtPlanetarySystemName = atThisSystem.Name;
            }

            // With neither a defending fleet nor a system, the defender info is left as the
            // recorder created it.
            if (defendingFleet != null)
            {
                battleRecorder.Defender.ID = defendingFleet.Owner.Index;
                battleRecorder.Defender.Name = defendingFleet.Owner.Name;
                battleRecorder.Defender.FleetName = defendingFleet.Name;
                battleRecorder.Defender.Race = defendingFleet.Owner.Race;
                battleRecorder.Defender.OffensiveStrength = defendingFleet.AttackPower;
                battleRecorder.Defender.DefensiveStrength = defendingFleet.DefensivePower;
                battleRecorder.Defender.ElectronicWarfare = defendingFleet.ElectroniWarfarePower;
            }
            else if (atThisSystem != null)
            {
                battleRecorder.Defender.ID = atThisSystem.Owner.Index;
                battleRecorder.Defender.Name = atThisSystem.Owner.Name;
                battleRecorder.Defender.FleetName = "";
                battleRecorder.Defender.Race = atThisSystem.Owner.Race;
                battleRecorder.Defender.OffensiveStrength = 0;
                battleRecorder.Defender.DefensiveStrength = 0;
                battleRecorder.Defender.ElectronicWarfare = 0;
            }

            battleRecorder.Attacker.ID = attackingFleet.Owner.Index;
            battleRecorder.Attacker.Name = attackingFleet.Owner.Name;
            battleRecorder.Attacker.FleetName = attackingFleet.Name;
            battleRecorder.Attacker.Race = attackingFleet.Owner.Race;
            battleRecorder.Attacker.OffensiveStrength = attackingFleet.AttackPower;
            battleRecorder.Attacker.DefensiveStrength = attackingFleet.DefensivePower;
            battleRecorder.Attacker.ElectronicWarfare = attackingFleet.ElectroniWarfarePower;

            // CountBeforeBattle is indexed by the HullClasses value, so every hull class used by a
            // ship needs an entry in ShipClassInfo.
            foreach (BattleShip bShip in defendingShips)
            {
                if (bShip.Ship != null)
                {
                    battleRecorder.Defender.ShipClassInfo[(int)bShip.HullClass].CountBeforeBattle++;
                }
            }
            foreach (BattleShip bShip in attackingShips)
            {
                if (bShip.Ship != null)
                {
                    battleRecorder.Attacker.ShipClassInfo[(int)bShip.HullClass].CountBeforeBattle++;
                }
            }

            {
                // Eight hull classes, indexed 0 to 7 and cast to HullClasses; the loop below
                // repeats the same work for the attackers.
                for (int i = 0; i < 8; i++)
                {
                    HullClasses hullClass = (HullClasses)i;
                    // Each dictionary sums installed counts per science across all defending ships
                    // of this class, so two ships with 3 of the same laser give one entry of 6.
                    Dictionary<GameLogic.Science.Scienc<GameLogic.Science.SciWeapon, GameLogic.Science.EffectivenessWeapon>, int> bestWeapons = new Dictionary<LostEmpire.GameLogic.Science.Scienc<LostEmpire.GameLogic.Science.SciWeapon, LostEmpire.GameLogic.Science.EffectivenessWeapon>, int>();
                    Dictionary<GameLogic.Science.ScienceDescription, int> bestHullEquipment = new Dictionary<LostEmpire.GameLogic.Science.ScienceDescription, int>();
                    Dictionary<GameLogic.Science.ScienceDescription, int> bestElectronics = new Dictionary<LostEmpire.GameLogic.Science.ScienceDescription, int>();
                    float averageHitpointsDefenders = 0;
                    float averageAttackDefenders = 0;
                    float averageDefenseDefenders = 0;
                    float averageCombatSpeedDefenders = 0;
                    int defenderCount = 0;
                    foreach (BattleShip bShip in defendingShips)
                    {
                        if (bShip.Ship != null && bShip.HullClass == hullClass)
                        {
                            defenderCount++;
                            // Hitpoints at battle start, read from the game ship rather than the
                            // BattleShip.
                            averageHitpointsDefenders += bShip.Ship.HitPoints;
                            averageAttackDefenders += bShip.Ship.HullDesign.Attackpower;
                            averageDefenseDefenders += bShip.Ship.HullDesign.DefensivePower;
                            averageCombatSpeedDefenders += bShip.Ship.HullDesign.CombatSpeed;

                            // The weapon's SciWeapon.weapon science is the key, so identical
                            // sciences on different ships merge into one entry.
                            foreach (Weapon weapon in bShip.Weapons)
                            {
                                if (!bestWeapons.ContainsKey(weapon.SciWeapon.weapon))
                                {
                                    bestWeapons.Add(weapon.SciWeapon.weapon, weapon.Amount);
                                }
                                else
                                {
                                    bestWeapons[weapon.SciWeapon.weapon] += weapon.Amount;
                                }
                            }

                            foreach (Equipment equipment in bShip.Ship.HullDesign.AllEquipment.Values)
                            {
                                // Hull equipment is counted unless it is the owner's combat drive,
                                // hull size or reactive armor science, compared by reference, and
                                // only when items are installed.
                                if (equipment.SciData.ScienceArea == Sci_Areas.HullEquipment && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.CombatDrive]
                                    && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.HullSize] && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.ReactiveArmor] && equipment.NumberOfItemsInstalled > 0)
                                {
                                    if (!bestHullEquipment.ContainsKey(equipment.SciData))
                                    {
                                        bestHullEquipment.Add(equipment.SciData, equipment.NumberOfItemsInstalled);
                                    }
                                    else
                                    {
                                        bestHullEquipment[equipment.SciData] += equipment.NumberOfItemsInstalled;
                                    }
                                }
                            }

                            foreach (Equipment equipment in bShip.Ship.HullDesign.AllEquipment.Values)
                            {
                                // Only electronics with at least one item installed are summed.
                                if (equipment.SciData.ScienceArea == Sci_Areas.Electronics && equipment.NumberOfItemsInstalled > 0)
                                {
                                    if (!bestElectronics.ContainsKey(equipment.SciData))
                                    {
                                        bestElectronics.Add(equipment.SciData, equipment.NumberOfItemsInstalled);
                                    }
                                    else
                                    {
                                        bestElectronics[equipment.SciData] += equipment.NumberOfItemsInstalled;
                                    }
                                }
                            }
                        }
                    }

                    // Skipping classes with no ships avoids dividing by zero; those classes keep
                    // the recorder's default values.
                    if (defenderCount > 0)
                    {
                        battleRecorder.Defender.ShipClassInfo[i].AverageHitpoints = averageHitpointsDefenders / (float)defenderCount;
                        battleRecorder.Defender.ShipClassInfo[i].AverageAttackPower = averageAttackDefenders / (float)defenderCount;
                        battleRecorder.Defender.ShipClassInfo[i].AverageDefensivePower = averageDefenseDefenders / (float)defenderCount;
                        battleRecorder.Defender.ShipClassInfo[i].AverageCombatSpeed = averageCombatSpeedDefenders / (float)defenderCount;

                        foreach (GameLogic.Science.Scienc<GameLogic.Science.SciWeapon, GameLogic.Science.EffectivenessWeapon> weapon in bestWeapons.Keys)
                        {
                            // The third ScienceInfo argument is 0 for every entry. The lists are
                            // ordered by SortScienceInfo, so larger SortNumber values come first.
                            battleRecorder.Defender.ShipClassInfo[i].BestWeapons.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(weapon.Data.Name, bestWeapons[weapon], 0));
                        }
                        battleRecorder.Defender.ShipClassInfo[i].BestWeapons.Sort(SortScienceInfo);

                        foreach (GameLogic.Science.ScienceDescription equipment in bestHullEquipment.Keys)
                        {
                            battleRecorder.Defender.ShipClassInfo[i].BestEquipment.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(equipment.Name, bestHullEquipment[equipment], 0));
                        }
                        battleRecorder.Defender.ShipClassInfo[i].BestEquipment.Sort(SortScienceInfo);

                        foreach (GameLogic.Science.ScienceDescription electronic in bestElectronics.Keys)
                        {
                            battleRecorder.Defender.ShipClassInfo[i].BestElectronics.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(electronic.Name, bestElectronics[electronic], 0));
                        }
                        battleRecorder.Defender.ShipClassInfo[i].BestElectronics.Sort(SortScienceInfo);
                    }
                }

                // Mirror of the defender loop for attackingShips, writing into
                // battleRecorder.Attacker.
                for (int j = 0; j < 8; j++)
                {
                    HullClasses hullClass = (HullClasses)j;
                    Dictionary<GameLogic.Science.Scienc<GameLogic.Science.SciWeapon, GameLogic.Science.EffectivenessWeapon>, int> bestWeapons = new Dictionary<LostEmpire.GameLogic.Science.Scienc<LostEmpire.GameLogic.Science.SciWeapon, LostEmpire.GameLogic.Science.EffectivenessWeapon>, int>();
                    Dictionary<GameLogic.Science.ScienceDescription, int> bestHullEquipment = new Dictionary<LostEmpire.GameLogic.Science.ScienceDescription, int>();
                    Dictionary<GameLogic.Science.ScienceDescription, int> bestElectronics = new Dictionary<LostEmpire.GameLogic.Science.ScienceDescription, int>();
                    float averageHitpointsAttackers = 0;
                    float averageAttackAttackers = 0;
                    float averageDefenseAttackers = 0;
                    float averageCombatSpeedAttackers = 0;
                    int attackerCount = 0;
                    foreach (BattleShip bShip in attackingShips)
                    {
                        if (bShip.Ship != null && bShip.HullClass == hullClass)
                        {
                            attackerCount++;
                            averageHitpointsAttackers += bShip.Ship.HitPoints;
                            averageAttackAttackers += bShip.Ship.HullDesign.Attackpower;
                            averageDefenseAttackers += bShip.Ship.HullDesign.DefensivePower;
                            averageCombatSpeedAttackers += bShip.Ship.HullDesign.CombatSpeed;

                            foreach (Weapon weapon in bShip.Weapons)
                            {
                                if (!bestWeapons.ContainsKey(weapon.SciWeapon.weapon))
                                {
                                    bestWeapons.Add(weapon.SciWeapon.weapon, weapon.Amount);
                                }
                                else
                                {
                                    bestWeapons[weapon.SciWeapon.weapon] += weapon.Amount;
                                }
                            }

                            foreach (Equipment equipment in bShip.Ship.HullDesign.AllEquipment.Values)
                            {
                                if (equipment.SciData.ScienceArea == Sci_Areas.HullEquipment && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.CombatDrive]
                                    && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.HullSize] && equipment.Science != bShip.Ship.Owner.SciHullEquip[Sci_HullEquipment.ReactiveArmor] && equipment.NumberOfItemsInstalled > 0)
                                {
                                    if (!bestHullEquipment.ContainsKey(equipment.SciData))
                                    {
                                        bestHullEquipment.Add(equipment.SciData, equipment.NumberOfItemsInstalled);
                                    }
                                    else
                                    {
                                        bestHullEquipment[equipment.SciData] += equipment.NumberOfItemsInstalled;
                                    }
                                }
                            }

                            foreach (Equipment equipment in bShip.Ship.HullDesign.AllEquipment.Values)
                            {
                                if (equipment.SciData.ScienceArea == Sci_Areas.Electronics && equipment.NumberOfItemsInstalled > 0)
                                {
                                    if (!bestElectronics.ContainsKey(equipment.SciData))
                                    {
                                        bestElectronics.Add(equipment.SciData, equipment.NumberOfItemsInstalled);
                                    }
                                    else
                                    {
                                        bestElectronics[equipment.SciData] += equipment.NumberOfItemsInstalled;
                                    }
                                }
                            }
                        }
                    }
                    if (attackerCount > 0)
                    {
                        battleRecorder.Attacker.ShipClassInfo[j].AverageHitpoints = averageHitpointsAttackers / (float)attackerCount;
                        battleRecorder.Attacker.ShipClassInfo[j].AverageAttackPower = averageAttackAttackers / (float)attackerCount;
                        battleRecorder.Attacker.ShipClassInfo[j].AverageDefensivePower = averageDefenseAttackers / (float)attackerCount;
                        battleRecorder.Attacker.ShipClassInfo[j].AverageCombatSpeed = averageCombatSpeedAttackers / (float)attackerCount;


                        foreach (GameLogic.Science.Scienc<GameLogic.Science.SciWeapon, GameLogic.Science.EffectivenessWeapon> weapon in bestWeapons.Keys)
                        {
                            battleRecorder.Attacker.ShipClassInfo[j].BestWeapons.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(weapon.Data.Name, bestWeapons[weapon], 0));
                        }
                        battleRecorder.Attacker.ShipClassInfo[j].BestWeapons.Sort(SortScienceInfo);

                        foreach (GameLogic.Science.ScienceDescription equipment in bestHullEquipment.Keys)
                        {
                            battleRecorder.Attacker.ShipClassInfo[j].BestEquipment.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(equipment.Name, bestHullEquipment[equipment], 0));
                        }
                        battleRecorder.Attacker.ShipClassInfo[j].BestEquipment.Sort(SortScienceInfo);


                        foreach (GameLogic.Science.ScienceDescription electronic in bestElectronics.Keys)
                        {
                            battleRecorder.Attacker.ShipClassInfo[j].BestElectronics.Add(new BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo(electronic.Name, bestElectronics[electronic], 0));
                        }
                        battleRecorder.Attacker.ShipClassInfo[j].BestElectronics.Sort(SortScienceInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Comparison for List.Sort that orders by SortNumber descending. For 5 and 2 it returns
        /// -1, placing 5 first. Equal numbers return 0, and since List.Sort is unstable they may
        /// end in either order.
        /// </summary>
        private int SortScienceInfo(BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo info1, BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo info2)
        {
            if (info1.SortNumber == info2.SortNumber)
            {
                return (0);
            }
            if (info1.SortNumber < info2.SortNumber)
            {
                return (1);
            }

            return (-1);
        }

        /// <summary>
        /// Counts real ships still alive per hull class; it must run before CleanUp empties the
        /// side lists.
        /// </summary>
        private void FillInfoIntoBattleRecordingAfterBattle(GameLogic.Fleet defendingFleet, GameLogic.Fleet attackingFleet, BattleRecorder battleRecorder)
        {
            foreach (BattleShip bShip in defendingShips)
            {
                if (bShip.Ship != null && bShip.Alive)
                {
                    battleRecorder.Defender.ShipClassInfo[(int)bShip.HullClass].CountAfterBattle++;
                }
            }
            foreach (BattleShip bShip in attackingShips)
            {
                if (bShip.Ship != null && bShip.Alive)
                {
                    battleRecorder.Attacker.ShipClassInfo[(int)bShip.HullClass].CountAfterBattle++;
                }
            }
        }

        /// <summary>
        /// The side lists cleared here are the Friends and Enemies lists of every BattleShip of
        /// this battle, so those ships are left with empty lists. The game fleets are not touched.
        /// </summary>
        private void CleanUp()
        {
            shots.Clear();
            shotsToRemove.Clear();
            allShips.Clear();
            defendingShips.Clear();
            attackingShips.Clear();
            electronics.Clear();
            planetDefense = null;
        }

        /// <summary>
        /// Adds one frame holding every living ship, every shot in flight and every active
        /// electronic effect with its owner; dead ships simply stop appearing.
        /// </summary>
        private void RecordEntities(BattleRecorder battleRecorder)
        {
            BattleFrame battleFrame = battleRecorder.AddFrame();

            foreach (BattleShip bShip in allShips)
            {
                if (bShip.Alive)
                {
                    battleFrame.RecordShip(bShip);
                }
            }

            foreach (BattleShot shot in shots)
            {
                battleFrame.RecordShot(shot);
            }

            foreach (ElectronicTarget el in electronics)
            {
                battleFrame.RecordElectronic(el.Electronic.Owner, el);
            }
        }

        /// <summary>
        /// Loads fleet troops into ships, one per ship per pass in round robin, while a ship holds
        /// fewer than its MarineAssaultModule Effectiveness. With 5 troops and capacities 2, 2 and
        /// 0, each pass fills the first two ships by one. The third pass finds no room, so one
        /// troop is left unassigned.
        /// </summary>
        private void FillArmiesIntoShips()
        {
            float attackingArmySize = 0;
            float defendingArmySize = 0;

            if (attackingFleet != null && attackingFleet.army != null)
            {
                attackingArmySize = attackingFleet.army.Size;
            }

            if (defendingFleet != null && defendingFleet.army != null)
            {
                defendingArmySize = defendingFleet.army.Size;
            }

            while (attackingArmySize > 0)
            {
                // found stays true when no ship accepted a troop during a pass, which ends the
                // loop once every ship is full.
                bool found = true;

                foreach (BattleShip bShip in attackingShips)
                {
                    // Remote ships have no Ship and never carry troops. The break below stops
                    // mid-pass once the last troop is placed.
                    if (bShip.Ship != null && bShip.ArmySize < (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.MarineAssaultModule] as EquipmentGeneric).Effectiveness)
                    {
                        bShip.ArmySize++;
                        attackingArmySize--;
                        found = false;

                        if (attackingArmySize <= 0)
                        {
                            break;
                        }
                    }
                }

                if (found)
                {
                    break;
                }
            }

            // Same round robin for the defending fleet's troops.
            while (defendingArmySize > 0)
            {
                bool found = true;

                foreach (BattleShip bShip in defendingShips)
                {
                    if (bShip.Ship != null && bShip.ArmySize < (bShip.Ship.HullDesign.HullEquipment[Sci_HullEquipment.MarineAssaultModule] as EquipmentGeneric).Effectiveness)
                    {
                        bShip.ArmySize++;
                        defendingArmySize--;
                        found = false;

                        if (defendingArmySize <= 0)
                        {
                            break;
                        }
                    }
                }

                if (found)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the BattleShip lists for both sides, adds their fighters, bombers and drones, and
        /// links Friends and Enemies to the shared side lists. It also subscribes to ship events
        /// and sets remote ship behavior. Ship properties are loaded from content files on first
        /// use and kept in modInitiate.ShipProperties.
        /// </summary>
        private void CreateAllShips()
        {
            if (modInitiate.ShipProperties == null)
            {
                modInitiate.ShipProperties = ShipProperties.Load("Content\\Battleview\\ShipProperties.xml", "Content\\Battleview\\Scales.txt");
            }

            // When both fleets are null, this fills defendingFleet and attackingFleet with
            // generated test fleets, so it must run before the fleets are read below.
            CreateTESTBattle();

            defendingShips = new List<BattleShip>();
            attackingShips = new List<BattleShip>();
            allShips = new List<BattleShip>();

            // defending fleet
            if (defendingFleet != null)
            {
                // Base value passed to every BattleShip of this side; remote ships receive it as
                // baseChanceToHit. At a system FightsToTheLastMan raises it by Data1 percent, and
                // in open space ThinksInThreeDimensions does. With Data1 25 it becomes 0.8 + 0.8 ×
                // 0.25 = 1.0.
                float defenseBonus = 0.8f;
                if (atThisSystem != null)
                {
                    if (defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.FightsToTheLastMan] != null)
                    {
                        float flaMan = (defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.FightsToTheLastMan].Data1 / 100.0f);
                        defenseBonus += (defenseBonus * flaMan);
                    }
                }
                else
                {
                    if (defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.ThinksInThreeDimensions] != null)
                    {
                        float tExtra = (defendingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.ThinksInThreeDimensions].Data1 / 100.0f);
                        defenseBonus += (defenseBonus * tExtra);
                    }
                }

                int fighterBayCount = 0;
                List<BattleShip> shipsWithFighterBays = new List<BattleShip>();
                int bomberBayCount = 0;
                List<BattleShip> shipsWithBomberBays = new List<BattleShip>();
                int guardianCount = 0;

                // Each ship's Role is cast to Behavior by underlying value to pick its behavior,
                // so the two enums must line up value for value.
                foreach (Ship ship in defendingFleet)
                {
                    BattleShip bShip = new BattleShip(modInitiate.ShipProperties, ship, behaviorManager.Behaviors[(Behavior)ship.Role], defenseBonus);
                    this.defendingShips.Add(bShip);

                    // Bay counts are totalled per side, and each ship with bays is remembered as a
                    // possible controller.
                    if (ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled > 0)
                    {
                        fighterBayCount += ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled;
                        shipsWithFighterBays.Add(bShip);
                    }

                    if (ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled > 0)
                    {
                        bomberBayCount += ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled;
                        shipsWithBomberBays.Add(bShip);
                    }

                    // With HullGuardians researched, every full 4 of hull size gives one drone:
                    // hull size 10 gives 2, and hull size 3 gives none.
                    if (ship.Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Level > 0)
                    {
                        if (ship.HullDesign.HullSize >= 4)
                        {
                            int guardiansToAdd = ship.HullDesign.HullSize / 4;
                            guardianCount += guardiansToAdd;
                        }
                    }
                }

                // Fighters get 2 damage and 10 hitpoints, bombers 20 and 40, drones 1 and 10, each
                // plus the matching tech's effectiveness. Drones take their controllers from the
                // whole side list, so fighters and bombers added by the two calls before can also
                // control drones.
                CreateRemoteShips(defendingFleet.Owner.Race, defendingShips, fighterBayCount, shipsWithFighterBays, BattleShip.ShipType.Fighter, modInitiate.ShipProperties, defenseBonus, 2 + defendingFleet.Owner.SciHullEquip[Sci_HullEquipment.FighterBays].Effect.Effectiveness, 10 + defendingFleet.Owner.SciHullEquip[Sci_HullEquipment.FighterBays].Effect.Effectiveness);
                CreateRemoteShips(defendingFleet.Owner.Race, defendingShips, bomberBayCount, shipsWithBomberBays, BattleShip.ShipType.Bomber, modInitiate.ShipProperties, defenseBonus, 20 + defendingFleet.Owner.SciHullEquip[Sci_HullEquipment.BomberBays].Effect.Effectiveness, 40 + defendingFleet.Owner.SciHullEquip[Sci_HullEquipment.BomberBays].Effect.Effectiveness);
                CreateRemoteShips(defendingFleet.Owner.Race, defendingShips, guardianCount, defendingShips, BattleShip.ShipType.Drone, modInitiate.ShipProperties, defenseBonus, 1 + defendingFleet.Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Effect.Effectiveness, 10 + defendingFleet.Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Effect.Effectiveness);
            }

            // attacking fleet
            if (attackingFleet != null)
            {
                // Attackers get only the open-space ThinksInThreeDimensions raise;
                // FightsToTheLastMan applies only to defenders at a system.
                float attackingBonus = 0.8f;
                if (atThisSystem == null)
                {
                    if (attackingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.ThinksInThreeDimensions] != null)
                    {
                        float tExtra = (attackingFleet.Owner.RaceDescription.RaceBonuses[RaceSpecials.ThinksInThreeDimensions].Data1 / 100.0f);
                        attackingBonus += (attackingBonus * tExtra);
                    }

                }

                int fighterBayCount = 0;
                List<BattleShip> shipsWithFighterBays = new List<BattleShip>();
                int bomberBayCount = 0;
                List<BattleShip> shipsWithBomberBays = new List<BattleShip>();
                int guardianCount = 0;

                foreach (Ship ship in attackingFleet)
                {
                    BattleShip bShip = new BattleShip(modInitiate.ShipProperties, ship, behaviorManager.Behaviors[(Behavior)ship.Role], attackingBonus);
                    this.attackingShips.Add(bShip);

                    if (ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled > 0)
                    {
                        fighterBayCount += ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled;
                        shipsWithFighterBays.Add(bShip);
                    }
                    if (ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled > 0)
                    {
                        bomberBayCount += ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled;
                        shipsWithBomberBays.Add(bShip);
                    }
                }

                CreateRemoteShips(attackingFleet.Owner.Race, attackingShips, fighterBayCount, shipsWithFighterBays, BattleShip.ShipType.Fighter, modInitiate.ShipProperties, attackingBonus, 2 + attackingFleet.Owner.SciHullEquip[Sci_HullEquipment.FighterBays].Effect.Effectiveness, 10 + attackingFleet.Owner.SciHullEquip[Sci_HullEquipment.FighterBays].Effect.Effectiveness);
                CreateRemoteShips(attackingFleet.Owner.Race, attackingShips, bomberBayCount, shipsWithBomberBays, BattleShip.ShipType.Bomber, modInitiate.ShipProperties, attackingBonus, 20 + attackingFleet.Owner.SciHullEquip[Sci_HullEquipment.BomberBays].Effect.Effectiveness, 40 + attackingFleet.Owner.SciHullEquip[Sci_HullEquipment.BomberBays].Effect.Effectiveness);
                CreateRemoteShips(attackingFleet.Owner.Race, attackingShips, guardianCount, attackingShips, BattleShip.ShipType.Drone, modInitiate.ShipProperties, attackingBonus, 1 + attackingFleet.Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Effect.Effectiveness, 10 + attackingFleet.Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Effect.Effectiveness);
            }

            // Friends and Enemies are assigned the list objects themselves, not copies, which
            // keeps RemoveShip and the result check in step.
            foreach (BattleShip bShip in defendingShips)
            {
                allShips.Add(bShip);
                bShip.Friends = defendingShips;
                bShip.Enemies = attackingShips;
                bShip.Defending = true;
            }

            foreach (BattleShip bShip in attackingShips)
            {
                allShips.Add(bShip);
                bShip.Friends = attackingShips;
                bShip.Enemies = defendingShips;
                bShip.Defending = false;
            }

            // Subscribed after both lists are complete, remote ships included. Every BattleShip
            // therefore reports fire, planetary fire, electronics and death to this instance.
            foreach (BattleShip bShip in allShips)
            {
                bShip.Fire += new BattleShip.FireEvent(ship_Fire);
                bShip.FirePlanetaryWeapon += new BattleShip.FirePlanetaryWeaponEvent(ship_FirePlanetaryWeapon);
                bShip.StartElectronic += new BattleShip.ElectronicEvent(bShip_StartElectronic);
                bShip.EndElectronic += new BattleShip.ElectronicEvent(bShip_EndElectronic);
                bShip.Die += new BattleShip.DeadEvent(bShip_Die);
            }

            // set behavior
            foreach (BattleShip bShip in allShips)
            {
                // Remote ships get their behavior here, after construction, and drones share the
                // Fighter behavior. Real ships keep the behavior passed to their constructor.
                if (bShip.Type == BattleShip.ShipType.Fighter)
                {
                    bShip.Behavior = behaviorManager.Behaviors[Behaviors.Behavior.Fighter];
                }
                else if (bShip.Type == BattleShip.ShipType.Bomber)
                {
                    bShip.Behavior = behaviorManager.Behaviors[Behaviors.Behavior.Bomber];
                }
                else if (bShip.Type == BattleShip.ShipType.Drone)
                {
                    bShip.Behavior = behaviorManager.Behaviors[Behaviors.Behavior.Fighter];
                }
            }
        }

        /// <summary>
        /// Creates the remote ships of one type for one side and hands each to a controller. Below
        /// the cap, each bay gives one ship with the base damage and hitpoints; above it, exactly
        /// maxPhysicalRemoteShips ships share the total. With 45 bays, damage 5 and hitpoints 13,
        /// all 20 get 10 and 26, then the first 5 reach 15 and 39. Total damage stays 45 × 5 = 225.
        /// </summary>
        private void CreateRemoteShips(Race race, List<BattleShip> shipList, int numberOfRemoteShips, List<BattleShip> listOfShipsWithRemoteShips, BattleShip.ShipType remoteShipType, ShipProperties prop, float baseChanceToHit, float damage, float hitPoints)
        {
            int multiplier = 0;
            int shipsWithOneMoreMultiplier = 0;
            CalcNumberOfFullRemoteShips(numberOfRemoteShips, out multiplier, out shipsWithOneMoreMultiplier);

            List<BattleShip> combatShips = new List<BattleShip>();

            if (multiplier == 0)
            {
                for (int i = 0; i < shipsWithOneMoreMultiplier; i++)
                {
                    combatShips.Add(CreateRemoteShip(remoteShipType, race, prop, baseChanceToHit, damage, hitPoints));
                }
            }
            else
            {
                for (int j = 0; j < maxPhysicalRemoteShips; j++)
                {
                    combatShips.Add(CreateRemoteShip(remoteShipType, race, prop, baseChanceToHit, damage * multiplier, hitPoints * multiplier));
                }
                for (int k = 0; k < shipsWithOneMoreMultiplier; k++)
                {
                    combatShips[k].Weapons[0].Damage += damage;
                    combatShips[k].HitPoints += hitPoints;
                }
            }

            // controllerNo carries over between ships, so controllers are filled round robin
            // instead of always starting at the first.
            int controllerNo = 0;
            BattleShip controller = null;

            foreach (BattleShip bShip in combatShips)
            {
                controller = null;

                controllerNo = FindNextRemoteController(controllerNo, remoteShipType, listOfShipsWithRemoteShips, out controller);
                bShip.Controller = controller;
                // Links both ways: the remote ship knows its controller and the controller lists
                // it, which bShip_Die uses to kill a controller's remote ships along with it.
                controller.RemoteControlledShips.Add(bShip);
                shipList.Add(bShip);
            }
        }

        /// <summary>
        /// Walks the candidate list from controllerNo, wrapping around, until a ship can take
        /// another remote ship of this type. Fighters and bombers fit only up to the bays
        /// installed, while drones fit on any ship. It returns the index after the chosen ship.
        /// With bays of 2 and 1 and three fighters, the picks are ship 0, ship 1, then ship 0
        /// again, and 1 is returned.
        /// </summary>
        private int FindNextRemoteController(int controllerNo, BattleShip.ShipType remoteShipType, List<BattleShip> listOfShipsWithRemoteShips, out BattleShip controller)
        {
            controller = null;
            int loops = 0;

            do
            {
                loops++;

                // After 10000 checks the search gives up and controller stays null.
                if (loops > 10000)
                {
                    break;
                }

                // Counts only remote ships of the requested type, so a ship's fighters do not use
                // up its bomber bays.
                int remoteShipCount = CountRemoteControlledShipsOfType(listOfShipsWithRemoteShips[controllerNo], remoteShipType);

                switch (remoteShipType)
                {
                    case BattleShip.ShipType.Fighter:
                        {
                            if (remoteShipCount < listOfShipsWithRemoteShips[controllerNo].Ship.HullDesign.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled)
                            {
                                controller = listOfShipsWithRemoteShips[controllerNo];
                            }
                            break;
                        }
                    case BattleShip.ShipType.Bomber:
                        {
                            if (remoteShipCount < listOfShipsWithRemoteShips[controllerNo].Ship.HullDesign.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled)
                            {
                                controller = listOfShipsWithRemoteShips[controllerNo];
                            }
                            break;
                        }
                    case BattleShip.ShipType.Drone:
                        {
                            controller = listOfShipsWithRemoteShips[controllerNo];
                            break;
                        }
                }

                controllerNo++;
                // Wraps to the first candidate after the last one.
                if (controllerNo > listOfShipsWithRemoteShips.Count - 1)
                {
                    controllerNo = 0;
                }

            }
            while (controller == null);

            return controllerNo;
        }

        private int CountRemoteControlledShipsOfType(BattleShip ship, BattleShip.ShipType remoteShipType)
        {
            int returnCount = 0;

            foreach (BattleShip remoteShip in ship.RemoteControlledShips)
            {
                if (remoteShip.Type == remoteShipType)
                {
                    returnCount++;
                }
            }

            return returnCount;
        }

        /// <summary>
        /// Dispatches on the type; ShipType.Ship has no case and yields null.
        /// </summary>
        private BattleShip CreateRemoteShip(BattleShip.ShipType remoteShipType, Race race, ShipProperties prop, float baseChanceToHit, float damage, float hitPoints)
        {
            switch (remoteShipType)
            {
                case BattleShip.ShipType.Fighter:
                    {
                        return (CreateFighter(race, prop, baseChanceToHit, damage, hitPoints));
                    }
                case BattleShip.ShipType.Bomber:
                    {
                        return (CreateBomber(race, prop, baseChanceToHit, damage, hitPoints));
                    }
                case BattleShip.ShipType.Drone:
                    {
                        return (CreateDrone(race, prop, baseChanceToHit, damage, hitPoints));
                    }
            }

            return null;
        }

        /// <summary>
        /// Fighters carry one point-defense weapon of range 30 and hull class Scout. Damage and
        /// hitpoints arrive already scaled by CreateRemoteShips.
        /// </summary>
        private BattleShip CreateFighter(Race race, ShipProperties prop, float baseChanceToHit, float damage, float hitPoints)
        {
            Weapon weapon = new Weapon(damage, 30.0f, 1, Sci_Areas.MissileWeapons, GameLogic.HullPlaceType.PointDefense, "fighterWeapon", "fighterWeapon");

            BattleShip fighter = new BattleShip(prop, BattleShip.ShipType.Fighter, 5, 0.1f, 15, 0.5f, race, HullClasses.Scout, null, weapon, hitPoints, baseChanceToHit);

            return fighter;
        }

        /// <summary>
        /// Bombers carry one large weapon of range 40 and hull class Scout.
        /// </summary>
        private BattleShip CreateBomber(Race race, ShipProperties prop, float baseChanceToHit, float damage, float hitPoints)
        {
            Weapon weapon = new Weapon(damage, 40.0f, 1, Sci_Areas.MissileWeapons, GameLogic.HullPlaceType.LargeWeapon, "bomberWeapon", "bomberWeapon");

            BattleShip bomber = new BattleShip(prop, BattleShip.ShipType.Bomber, 8.333f, 0.1f, 11.25f, 0.29999998f, race, HullClasses.Scout, null, weapon, hitPoints, baseChanceToHit);

            return bomber;
        }

        /// <summary>
        /// Drones carry one small weapon of range 10 and hull class Scout.
        /// </summary>
        private BattleShip CreateDrone(Race race, ShipProperties prop, float baseChanceToHit, float damage, float hitPoints)
        {
            Weapon weapon = new Weapon(damage, 10.0f, 1, Sci_Areas.MissileWeapons, GameLogic.HullPlaceType.SmallWeapon, "droneWeapon", "droneWeapon");

            BattleShip drone = new BattleShip(prop, BattleShip.ShipType.Drone, 4, 0.08f, 13.75f, 0.45000002f, race, HullClasses.Scout, null, weapon, hitPoints, baseChanceToHit);

            return drone;
        }

        /// <summary>
        /// Planet shots have no source ship, so their hit goes to shot_HitFromPlanet, which never
        /// reads shot.Owner. Without a configured effect, the shot falls back to thrust 0.5 and top
        /// speed 55.
        /// </summary>
        private void planetDefense_Fire(float damage, Vector3 position, BattleShip target, Vector3 hitPosition, bool miss)
        {
            Weapon weapon = new Weapon(planetDefense.Damage, 0, 0, Sci_Areas.MissileWeapons, HullPlaceType.LargeWeapon, "planetDefense", "Planet defense");
            WeaponEffect effect = modInitiate.WeaponProperties.GetWeaponEffect(weapon.Effect);
            BattleShot shot;
            if (effect != null)
            {
                shot = new BattleShot(weapon, null, target, position, hitPosition, miss, effect.Thrust, effect.MaxSpeed);
            }
            else
            {
                shot = new BattleShot(weapon, null, target, position, hitPosition, miss, 0.5f, 55.0f);
            }
            shots.Add(shot);
            shot.Hit += new BattleShot.ShotEvent(shot_HitFromPlanet);
        }

        /// <summary>
        /// The shot starts at a random fire point of the source, chosen toward the target. Without
        /// a configured effect it flies with thrust 0.1 and top speed 2.
        /// </summary>
        private void ship_Fire(Weapon weapon, BattleShip source, BattleShip target, Vector3 hitPosition, bool miss)
        {
            Vector3 firePosition = source.FindRandomFirePoint(target.Position);

            WeaponEffect effect = modInitiate.WeaponProperties.GetWeaponEffect(weapon.Effect);
            BattleShot shot;
            if (effect != null)
            {
                shot = new BattleShot(weapon, source, target, firePosition, hitPosition, miss, effect.Thrust, effect.MaxSpeed);
            }
            else
            {
                shot = new BattleShot(weapon, source, target, firePosition, hitPosition, miss, 0.1f, 2.0f);
            }
            shots.Add(shot);
            shot.Hit += new BattleShot.ShotEvent(shot_Hit);
        }

        /// <summary>
        /// Weapon damage is the planetary weapon's per-item damage times the number of items.
        /// CivilianDamage / 10 is stored as its range, which shot_HitPlanet uses as the bombardment
        /// multiplier; CivilianDamage 50 gives 5.
        /// </summary>
        private void ship_FirePlanetaryWeapon(ShipPlanetaryWeapon planetaryWeapon, BattleShip source, Vector3 firePosition)
        {
            Weapon weapon = new Weapon(planetaryWeapon.PlanetaryWeapon.Effect.Damage * planetaryWeapon.amount, planetaryWeapon.PlanetaryWeapon.Data.CivilianDamage / 10f, planetaryWeapon.amount, Sci_Areas.PlanetaryWeapons, HullPlaceType.LargeWeapon, planetaryWeapon.PlanetaryWeapon.Data.Effect, "Planetary weapon");

            Vector3 fromPosition = source.FindRandomFirePoint(source.Position);

            Vector3 shipPosition = source.TransformPoint(fromPosition);
            // The aim runs from the ship toward the planet center, then turns by a random yaw and
            // pitch, each in [-π/2, π/2). The hit point therefore lands on the sphere of
            // planetDefense.Radius around the center.
            Vector3 shotVector = planetDefense.Position - shipPosition;
            shotVector.Normalize();

            Matrix rotation = Matrix.RotationYawPitchRoll((float)((-Math.PI / 2) + (BattleRandom.Random.NextDouble() * Math.PI)), (float)((-Math.PI / 2) + (BattleRandom.Random.NextDouble() * Math.PI)), 0);
            shotVector = Vector3.TransformNormal(shotVector, rotation);

            Vector3 hitPosition = planetDefense.Position + (shotVector * planetDefense.Radius);

            WeaponEffect effect = modInitiate.WeaponProperties.GetWeaponEffect(weapon.Effect);
            BattleShot shot;
            if (effect != null)
            {
                shot = new BattleShot(weapon, source, null, fromPosition, hitPosition, false, effect.Thrust, effect.MaxSpeed);
            }
            else
            {
                shot = new BattleShot(weapon, source, null, fromPosition, hitPosition, false, 0.5f, 55.0f);
            }

            shot.FlightProgress = 0.5f;

            shots.Add(shot);
            // Planetary shots are created as hits and are resolved in shot_HitPlanet.
            shot.Hit += new BattleShot.ShotEvent(shot_HitPlanet);
        }


        private void bShip_EndElectronic(ElectronicTarget electronic, BattleShip source, BattleShip target, Vector3 hitPosition)
        {
            this.electronics.Remove(electronic);
        }

        /// <summary>
        /// Effects are held only between their start and end events, so RecordEntities writes each
        /// effect into every frame while it lasts.
        /// </summary>
        private void bShip_StartElectronic(ElectronicTarget electronic, BattleShip source, BattleShip target, Vector3 hitPosition)
        {
            this.electronics.Add(electronic);
        }

        /// <summary>
        /// Resolves a shot from a ship or remote ship. A hit from a ship whose owner has
        /// PlaugeContainers also adds a plague, scaled by that tech's effectiveness times the
        /// weapon damage. Whether it hits or misses, the shot is queued for removal.
        /// </summary>
        private void shot_Hit(BattleShot shot, BattleShip target, Vector3 hitPosition)
        {
            if (!shot.Miss)
            {
                if (shot.Owner != null && shot.Owner.Ship != null && shot.Owner.Ship.Owner.SciHullTechs[Sci_HullTechs.PlaugeContainers].Level > 0)
                {
                    target.Plagues.Add(new BattlePlague(750, (shot.Owner.Ship.Owner.SciHullTechs[Sci_HullTechs.PlaugeContainers].Effect.Effectiveness * shot.Weapon.Damage)));
                }

                // Shots from real ships go through DoDamage with the whole weapon, and shots from
                // remote ships through DoDamageNoShield with damage only. shot.Owner is the firing
                // ship for every shot made in ship_Fire.
                if (shot.Owner.Type == BattleShip.ShipType.Ship)
                {
                    target.DoDamage(shot.Weapon);
                }
                else
                {
                    target.DoDamageNoShield(shot.Weapon.Damage);
                }
            }

            shotsToRemove.Add(shot);
        }

        /// <summary>
        /// Marks the ship dead, takes it out of the side lists, then kills every living remote ship
        /// it controls. Those remote ships are removed without raising their own Die event.
        /// </summary>
        private void bShip_Die(BattleShip shipDied)
        {
            shipDied.Alive = false;
            RemoveShip(shipDied);

            //create a list otherwise we get a InvalidOperationException! collection XXX has been modified since this is a "foreach"
            List<BattleShip> localShips = new List<BattleShip>();
            foreach (BattleShip bShip in shipDied.RemoteControlledShips)
            {
                if (bShip.Alive)
                {
                    bShip.Alive = false;
                    localShips.Add(bShip);
                }
            }

            foreach (BattleShip bShip in localShips)
            {
                RemoveShip(bShip);
            }
        }

        /// <summary>
        /// Planet hits bypass shields and deal the planet defense's current Damage.
        /// </summary>
        private void shot_HitFromPlanet(BattleShot shot, BattleShip target, Vector3 hitPosition)
        {
            if (!shot.Miss)
            {
                target.DoDamageNoShield(planetDefense.Damage);
            }

            shotsToRemove.Add(shot);
        }

        private void shot_HitPlanet(BattleShot shot, BattleShip target, Vector3 hitPosition)
        {
            if (!shot.Miss)
            {
                // The ground defense of the planet is the first to die. Then comes the defenders. In addition one planetary
                // weapon system may be taken down per shot, at the price of a bomb!
                if (planetDefense.HitPoints > 0)
                {
                    // Hitpoints can drop below zero from the last shot, which is why later checks
                    // test for <= 0.
                    planetDefense.HitPoints -= shot.Weapon.Damage;
                }
                else
                {
                    // Without bombardment, hits on a planet whose defense is down have no further
                    // effect.
                    if (bombardSystem)
                    {
                        // bombard developed-planet
                        planetDefense.System.DoDamage(shot.Weapon.Damage * shot.Weapon.Range);

                        // Each hit may destroy one anti-ship weapon, with a chance of damage
                        // divided by the strength per weapon. Strength 100 over 4 weapons is 25
                        // each, so damage 10 gives 0.4. A chance of 1 or more always destroys one.
                        if (planetDefense.System.PlanetaryDefense.AntiShipWeapons > 0)
                        {
                            float chanceToDestroy = shot.Weapon.Damage / (planetDefense.System.PlanetaryDefense.AntiShipWeaponsStrength / planetDefense.System.PlanetaryDefense.AntiShipWeapons);
                            if (BattleRandom.Random.NextDouble() < chanceToDestroy)
                            {
                                planetDefense.System.PlanetaryDefense.AntiShipWeapons--;
                            }
                        }

                        // The same draw is made against the defending army, using its strength per
                        // unit of Size, and each hit removes at most one unit.
                        if (planetDefense.System.PlanetaryDefense.DefendingArmy.Size > 0)
                        {
                            float chanceToDestroy = shot.Weapon.Damage / (planetDefense.System.PlanetaryDefense.DefendingArmy.ArmyStrength / planetDefense.System.PlanetaryDefense.DefendingArmy.Size);
                            if (BattleRandom.Random.NextDouble() < chanceToDestroy)
                            {
                                planetDefense.System.PlanetaryDefense.DefendingArmy.Size--;
                            }
                        }
                    }
                }
            }

            shotsToRemove.Add(shot);
        }

        /// <summary>
        /// Removes the dead ship from the side lists. Friends and Enemies are the two shared lists,
        /// so the first matching Remove takes it out and later calls find nothing. It also unlinks
        /// a remote ship from its controller and recomputes noDefendersLeft.
        /// </summary>
        private void RemoveShip(BattleShip targetShip)
        {
            foreach (BattleShip bShip in allShips)
            {
                if (bShip.Defending)
                {
                    if (targetShip.Defending)
                    {
                        bShip.Friends.Remove(targetShip);
                    }
                    else
                    {
                        bShip.Enemies.Remove(targetShip);
                    }
                }
                else
                {
                    if (targetShip.Defending)
                    {
                        bShip.Enemies.Remove(targetShip);
                    }
                    else
                    {
                        bShip.Friends.Remove(targetShip);
                    }
                }
            }

            if (targetShip.Type != BattleShip.ShipType.Ship && targetShip.Controller != null)
            {
                targetShip.Controller.RemoteControlledShips.Remove(targetShip);
            }

            CalcDefendersLeft();
        }

        /// <summary>
        /// The result is true when no ship in defendingShips is alive, which includes an empty
        /// list; remote ships count as defenders.
        /// </summary>
        private void CalcDefendersLeft()
        {
            noDefendersLeft = true;

            foreach (BattleShip bShip in defendingShips)
            {
                if (bShip.Alive)
                {
                    noDefendersLeft = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Places ships in rows by behavior, defenders from defendingPosition and attackers from
        /// attackingPosition. Each PlaceShips call returns an offset that moves the start of the
        /// next row, plus 5 units of z between rows: +z for defenders and -z for attackers. Row
        /// order is Wolf, EWForward, Hunter, Guardian, then Sniper, Surgeon and EWDefensive
        /// together, then Unarmed and Starbase.
        /// </summary>
        private void PositionShips(Vector3 defendingPosition, Vector3 attackingPosition)
        {
            Dictionary<Behavior, List<BattleShip>> defendingShipsBehavior = new Dictionary<Behavior, List<BattleShip>>();
            Dictionary<Behavior, List<BattleShip>> attackingShipsBehavior = new Dictionary<Behavior, List<BattleShip>>();

            // Every Behavior value gets an empty list, so the lookups below never miss, even for
            // behaviors no ship has.
            foreach (Behavior behavior in Enum.GetValues(typeof(Behavior)))
            {
                defendingShipsBehavior.Add(behavior, new List<BattleShip>());
                attackingShipsBehavior.Add(behavior, new List<BattleShip>());
            }

            foreach (BattleShip bShip in defendingShips)
            {
                defendingShipsBehavior[bShip.Behavior.BehaviorType].Add(bShip);
            }

            foreach (BattleShip bShip in attackingShips)
            {
                attackingShipsBehavior[bShip.Behavior.BehaviorType].Add(bShip);
            }

            Vector3 moveForward = new Vector3(0, 0, -1.0f);
            Vector3 behindDist = new Vector3(0, 0, 5.0f);

            Vector3 moveBack = new Vector3(0, 0, 1.0f);
            Vector3 behindDist2 = new Vector3(0, 0, -5.0f);

            {
                ShipPlacement shipPlacement = new ShipPlacement();
                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.25f, 0), defendingShipsBehavior[Behavior.Wolf]);

                defendingPosition += behindDist;

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.25f, 0), defendingShipsBehavior[Behavior.EWForward]);

                defendingPosition += behindDist;

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.05f, 0), defendingShipsBehavior[Behavior.Hunter]);

                defendingPosition += behindDist;

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.05f, 0), defendingShipsBehavior[Behavior.Guardian]);

                defendingPosition += behindDist;

                List<BattleShip> staticBig = new List<BattleShip>();
                foreach (BattleShip bShip in defendingShipsBehavior[Behavior.Sniper])
                {
                    staticBig.Add(bShip);
                }
                foreach (BattleShip bShip in defendingShipsBehavior[Behavior.Surgeon])
                {
                    staticBig.Add(bShip);
                }
                foreach (BattleShip bShip in defendingShipsBehavior[Behavior.EWDefensive])
                {
                    staticBig.Add(bShip);
                }

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.5f, 0), staticBig);

                defendingPosition += behindDist;

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.5f, 0), defendingShipsBehavior[Behavior.Unarmed]);

                defendingPosition += behindDist;

                defendingPosition += shipPlacement.PlaceShips(defendingPosition, moveForward, new Vector3(1.0f, 0.7f, 0), defendingShipsBehavior[Behavior.Starbase]);

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.25f, 0), attackingShipsBehavior[Behavior.Wolf]);

                attackingPosition += behindDist2;

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.25f, 0), attackingShipsBehavior[Behavior.EWForward]);

                attackingPosition += behindDist2;

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.05f, 0), attackingShipsBehavior[Behavior.Hunter]);

                attackingPosition += behindDist2;

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.05f, 0), attackingShipsBehavior[Behavior.Guardian]);

                attackingPosition += behindDist2;

                List<BattleShip> staticBig2 = new List<BattleShip>();
                foreach (BattleShip bShip in attackingShipsBehavior[Behavior.Sniper])
                {
                    staticBig2.Add(bShip);
                }
                foreach (BattleShip bShip in attackingShipsBehavior[Behavior.Surgeon])
                {
                    staticBig2.Add(bShip);
                }
                foreach (BattleShip bShip in attackingShipsBehavior[Behavior.EWDefensive])
                {
                    staticBig2.Add(bShip);
                }

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.5f, 0), staticBig2);

                attackingPosition += behindDist2;

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.5f, 0), attackingShipsBehavior[Behavior.Unarmed]);

                attackingPosition += behindDist2;

                attackingPosition += shipPlacement.PlaceShips(attackingPosition, moveBack, new Vector3(1.0f, 0.7f, 0), attackingShipsBehavior[Behavior.Starbase]);

                // Remote ships start at the position of their controlling ship
                foreach (BattleShip bShip in allShips)
                {
                    // Fighters, bombers and drones are grouped under behaviors that no row places,
                    // so they start on top of their controlling ship.
                    if (bShip.Type != BattleShip.ShipType.Ship)
                    {
                        bShip.Position = bShip.Controller.Position;
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when both fleets are null. It creates two players at indices 0 and 1 in
        /// modInitiate.players, replacing whatever is stored there, and builds one design per hull
        /// class for each side. It then fills the defendingFleet and attackingFleet fields.
        /// Defenders get 1 scout, 2 battleships and 2 starbases; attackers get 2 patrols, 2
        /// battleships and 2 starbases.
        /// </summary>
        private void CreateTESTBattle()
        {
            if (defendingFleet == null && attackingFleet == null)
            {
                Player defender = new Player(0, modInitiate.Sciences, RaceDescription.EmptyDescription);
                defender.Race = Race.Alkith;
                modInitiate.players[defender.Index] = defender;
                defender.SciHullEquip[Sci_HullEquipment.HullSize].InitializeLevel(10);

                Player attacker = new Player(1, modInitiate.Sciences, RaceDescription.EmptyDescription);
                attacker.Race = Race.Horde;
                modInitiate.players[attacker.Index] = attacker;
                attacker.SciHullEquip[Sci_HullEquipment.HullSize].InitializeLevel(10);

                defendingFleet = new Fleet(defender.Index);
                attackingFleet = new Fleet(attacker.Index);

                // The second index picks the side: 0 for the defender's design and 1 for the
                // attacker's.
                HullDesign[,] designs = new HullDesign[8, 2];

                for (int i = 0; i < 8; i++)
                {
                    HullClasses hullClass = (HullClasses)i;

                    designs[i, 0] = new HullDesign(hullClass, defender.Index);
                    HullDesign design;

                    design = designs[i, 0];

                    switch (hullClass)
                    {
                        case HullClasses.Scout:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 10;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 2000;
                                break;
                            }
                        case HullClasses.Patrol:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 10;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 5;
                                break;
                            }
                        case HullClasses.Frigate:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 10;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 500;
                                design.Electronics[Sci_Electronics.EMPRay].NumberOfItemsInstalled = 1;
                                design.Electronics[Sci_Electronics.ECM].NumberOfItemsInstalled = 1;
                                design.Electronics[Sci_Electronics.PrecisionInhibitor].NumberOfItemsInstalled = 2;
                                design.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 1;
                                design.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 1;
                                break;
                            }
                        case HullClasses.Destroyer:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                break;
                            }
                        case HullClasses.Cruiser:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 50;
                                break;
                            }
                        case HullClasses.Battleship:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 30;
                                design.EnergyWeapons[Sci_EnergyWeapons.IonCannon].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 100;
                                design.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 0;
                                design.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 0;
                                break;
                            }
                        case HullClasses.Starbase:
                            {
                                design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 50;
                                design.EnergyWeapons[Sci_EnergyWeapons.IonCannon].NumberOfItemsInstalled = 25;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 500;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    designs[i, 1] = new HullDesign(hullClass, attacker.Index);

                    design = designs[i, 1];

                    switch (hullClass)
                    {
                        case HullClasses.Scout:
                            {
                                break;
                            }
                        case HullClasses.Patrol:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled = 10;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 5;
                                break;
                            }
                        case HullClasses.Frigate:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled = 1;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 1000;
                                design.Electronics[Sci_Electronics.EMPRay].NumberOfItemsInstalled = 1;
                                design.Electronics[Sci_Electronics.ECM].NumberOfItemsInstalled = 1;
                                design.Electronics[Sci_Electronics.PrecisionInhibitor].NumberOfItemsInstalled = 1;
                                design.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 1;
                                design.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 1;
                                break;
                            }
                        case HullClasses.Destroyer:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = maxPhysicalRemoteShips;
                                break;
                            }
                        case HullClasses.Cruiser:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled = 30;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 50;
                                break;
                            }
                        case HullClasses.Battleship:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.DevastatorTorpedo].NumberOfItemsInstalled = 30;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 100;
                                design.MissileWeapons[Sci_MissileWeapons.PenetratorHeavyMissile].NumberOfItemsInstalled = 10;
                                design.MissileWeapons[Sci_MissileWeapons.DevastatorTorpedo].NumberOfItemsInstalled = 10;
                                design.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = 0;
                                design.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = 0;
                                break;
                            }
                        case HullClasses.Starbase:
                            {
                                design.MissileWeapons[Sci_MissileWeapons.SharkRocket].NumberOfItemsInstalled = 50;
                                design.MissileWeapons[Sci_MissileWeapons.PenetratorHeavyMissile].NumberOfItemsInstalled = 30;
                                design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 500;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }

                // Sets how many ships of each hull class each side gets and which Role they fly;
                // classes with a count of 0 add nothing.
                for (int h = 0; h < 8; h++)
                {
                    Role defenderRole = Role.Wolf;
                    Role attackerRole = Role.Wolf;

                    HullClasses hullClass = (HullClasses)h;

                    int defendingShipCount = 0;
                    int attackingShipCount = 0;

                    switch (hullClass)
                    {
                        case HullClasses.Scout:
                            {
                                defendingShipCount = 1;
                                attackingShipCount = 0;

                                defenderRole = Role.Wolf;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Patrol:
                            {
                                defendingShipCount = 0;
                                attackingShipCount = 2;

                                defenderRole = Role.Hunter;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Frigate:
                            {
                                defendingShipCount = 0;
                                attackingShipCount = 0;

                                defenderRole = Role.Hunter;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Destroyer:
                            {
                                defendingShipCount = 0;
                                attackingShipCount = 0;

                                defenderRole = Role.Guardian;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Cruiser:
                            {
                                defendingShipCount = 0;
                                attackingShipCount = 0;

                                defenderRole = Role.Sniper;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Battleship:
                            {
                                defendingShipCount = 2;
                                attackingShipCount = 2;

                                defenderRole = Role.Sniper;
                                attackerRole = Role.Wolf;
                                break;
                            }
                        case HullClasses.Colonyship:
                            {
                                defendingShipCount = 0;
                                attackingShipCount = 0;

                                defenderRole = Role.Wolf;
                                attackerRole = Role.EWDefensive;
                                break;
                            }
                        case HullClasses.Starbase:
                            {
                                defendingShipCount = 2;
                                attackingShipCount = 2;

                                defenderRole = Role.Starbase;
                                attackerRole = Role.Starbase;
                                break;
                            }
                    }

                    for (int i = 0; i < defendingShipCount; i++)
                    {
                        Ship ship = new Ship(designs[h, 0], defender.Index);
                        ship.Role = defenderRole;
                        defendingFleet.AddShip(ship);
                    }

                    for (int i = 0; i < attackingShipCount; i++)
                    {
                        Ship ship = new Ship(designs[h, 1], attacker.Index);
                        ship.Role = attackerRole;
                        attackingFleet.AddShip(ship);
                    }
                }
            }
        }
    }
}
