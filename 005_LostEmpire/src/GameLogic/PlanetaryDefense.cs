/*
 * Models one star system's ground defences: a defending army, anti-ship missile platforms and
 * layered planetary shields. InitializePlanetaryDefenses loads costs and bonus multipliers from a
 * configuration sheet into static fields, and it must run before any instance computes costs. Each
 * turn, TurnUpdate recharges shields and buys units towards player-set targets while no hostile
 * fleet is in orbit, paying from the owner's mineral stock. MineralsNeededNextTurn forecasts that
 * spending using the same limits. Owner and system are resolved from the stored system index on
 * each access, and Store, Restore and the data constructor copy state to and from
 * PlanetaryDefenseData.
 */
using System;
using System.Collections.Generic;

using System.Globalization;
using ExcelLoader;
using LostEmpire.Sound;


using System.Drawing;

using LostEmpire.LoadSave;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic.Stories;
using LostEmpire.GameLogic;
using LostEmpire.Network;

namespace LostEmpire.GameLogic
{
    class PlanetaryDefense
    {
        #region Properties

        static int ShieldStrength;
        static int ShieldRecharge;
        public static int ShieldCost;
        static int ShieldUpkeep;
        public static int ArmyCost;
        static int ArmyUpkeep;
        static float ArmyBuildCoef;
        public static int PlanetMissileCost;
        static int PlanetMissileUpkeep;
        static float PlanetMissileBuildCoef;
        /// <summary>
        /// Multipliers indexed by casting ProtectionBonus to int; they are filled from the
        /// ProtectionBonus section and scale both anti-ship damage and maximum shield strength.
        /// </summary>
        public static float[] DefenseBonus = new float[3];
        public Army DefendingArmy;

        int targetArmySize_Val;
        /// <summary>
        /// Desired army size; TurnUpdate buys units until the army reaches it. Every set raises a
        /// change event, including the sets made in both constructors.
        /// </summary>
        public int targetArmySize
        {
            get { return targetArmySize_Val; }
            set
            {
                targetArmySize_Val = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.planetaryDefence_targetArmySizeChanged, this);
            }
        }
        /// <summary>
        /// Backing field for MaximizeArmy. When true, TurnUpdate re-applies the maximum each turn,
        /// so the target follows MaxArmies as research or system type changes.
        /// </summary>
        bool maximizeArmy;

        int targetAntiShipWeapons_Val;
        /// <summary>
        /// Current platform count. TurnUpdate trims any count above MaxAntiShipWeapons and refunds
        /// half the cost of the excess.
        /// </summary>
        public int AntiShipWeapons;
        public int TargetAntiShipWeapons
        {
            get
            {
                return targetAntiShipWeapons_Val;
            }
            set
            {
                targetAntiShipWeapons_Val = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.planetaryDefence_targetAntiShipWeaponsChanged, this);
            }
        }
        bool maximizeAntiShipWeapons;


        public int PlanetaryShieldGenerators;
        /// <summary>
        /// Current shield points; TurnUpdate recharges them and caps them at
        /// MaxPlanetaryShieldStrength.
        /// </summary>
        int currentShieldStrength;
        /// <summary>
        /// Only the index is kept; OwningSystem looks the system up in modInitiate.Stars each time
        /// it is read.
        /// </summary>
        int owningSystemID;
        #endregion

        /// <summary>
        /// Reads costs, build speeds, shield values and bonus multipliers from fixed section and
        /// row names; a malformed number throws FormatException. Floats are parsed with the
        /// invariant culture, so a decimal point reads the same under any locale, while the
        /// integers use the current culture.
        /// </summary>
        public static void InitializePlanetaryDefenses(ExcelLoader.Sheet sheet)
        {
            SheetSection s = sheet.Sections["PlanetaryDefenses"];
            ShieldCost = int.Parse(s["cost", "PlanetaryShield"]);
            ShieldUpkeep = int.Parse(s["upkeep", "PlanetaryShield"]);
            ArmyCost = int.Parse(s["cost", "Army"]);
            ArmyUpkeep = int.Parse(s["upkeep", "Army"]);
            ArmyBuildCoef = float.Parse(s["build speed", "Army"], CultureInfo.InvariantCulture);
            PlanetMissileCost = int.Parse(s["cost", "PlanetMissiles"]);
            PlanetMissileUpkeep = int.Parse(s["upkeep", "PlanetMissiles"]);
            PlanetMissileBuildCoef = float.Parse(s["build speed", "PlanetMissiles"], CultureInfo.InvariantCulture);

            s = sheet.Sections["PlanetaryShield"];
            ShieldStrength = int.Parse(s["strength"]);
            ShieldRecharge = int.Parse(s["recharge rate"]);

            s = sheet.Sections["ProtectionBonus"];
            DefenseBonus[(int)ProtectionBonus.None] = float.Parse(s["none"], CultureInfo.InvariantCulture);
            DefenseBonus[(int)ProtectionBonus.NearbyFortress] = float.Parse(s["protected"], CultureInfo.InvariantCulture);
            DefenseBonus[(int)ProtectionBonus.IsFortress] = float.Parse(s["is fortress"], CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Starts with an empty army on the planet, zero targets and no shield charge; the army
        /// belongs to whoever owns the system at creation.
        /// </summary>
        public PlanetaryDefense(PlanetarySystem owningSystem)
        {
            owningSystemID = owningSystem.Index;
            DefendingArmy = new Army(owningSystem.Owner, 0, owningSystem.Index, Army.PositionTypes.planet);
            this.targetArmySize = 0;
            maximizeArmy = false;
            (maximizeAntiShipWeapons) = false;
            currentShieldStrength = 0;
        }
        public Player Owner
        {
            get
            {
                // Read through OwningSystem on each access, so a change of system owner takes
                // effect at once.
                return OwningSystem.Owner;
            }
        }
        public PlanetarySystem OwningSystem
        {
            get
            {
                return modInitiate.Stars[owningSystemID];
            }
        }
        ProtectionBonus currentProtectionBonus;
        public ProtectionBonus ProtectionBonus
        {
            get
            {
                return currentProtectionBonus;
            }
            set
            {
                // Keeps the defending army's bonus in step with this one, so both use the same
                // multiplier.
                currentProtectionBonus = value;
                DefendingArmy.ProtectionBonus = currentProtectionBonus;
            }
        }

        /// <summary>
        /// Buys one shield layer if the owner can afford NextLayerPlanetaryShieldCost and raises an
        /// event; otherwise it returns false and spends nothing. A new layer adds no charge
        /// immediately; it raises the recharge and the cap that TurnUpdate uses.
        /// </summary>
        public bool BuildPlanetaryShieldGenerator()
        {
            if (Owner.MineralStock >= NextLayerPlanetaryShieldCost)
            {
                Owner.MineralStock -= NextLayerPlanetaryShieldCost;
                PlanetaryShieldGenerators++;
                GameEventsManager.Instance.RaiseEvent(GameEvents.planetaryDefence_planetaryShieldGeneratorBuild, this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the army's own strength, the missile strength and one tenth of the shield charge,
        /// using integer division; for example, 2500 shield points add 250.
        /// </summary>
        public int Strength()
        {
            return DefendingArmy.ArmyStrength +
                AntiShipWeaponsStrength +
                    currentShieldStrength / 10;
        }
        public int AntiShipWeaponsStrength
        {
            get
            {
                // Half the combined damage of all platforms, truncated; for example, 3 platforms
                // at 400 damage give 600.
                return (int)(AntiShipWeapons * AntiShipWeaponDamage * 0.5f);
            }
        }
        /*This is independent of turns and can be used 
        as a status also in planetary develop.
         */
        public int AntiShipWeaponDamage
        {
            // A base of 400 scaled by warhead research, the General's leader bonus, the
            // government's morale modifier, the owner's morale and the protection bonus, then
            // truncated. With every factor at 1.0 the result is 400.
            get
            {
                return (int)(400f *
                            Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.AdvancedWarheads].Effect.Effectiveness *
                            Owner.Administration.LeaderBonus(LeaderPositions.General) *
                            Owner.Government.GovernmentModifier(GovernmentModifiers.CombatMorale) *
                            Owner.CombatMorale *
                            DefenseBonus[(int)this.ProtectionBonus]);

            }
        }
        private bool EnemyFleetsInOrbit()
        {
            // Returns true as soon as it finds one fleet in orbit whose owner is at war with the
            // system owner.
            List<Fleet> fleets = OwningSystem.FindFleetsInOrbit();
            bool foundHostile = false;
            foreach (Fleet f in fleets)
            {
                if (f.Owner.IsAtWar(this.OwningSystem.Owner))
                {
                    foundHostile = true;
                    break;
                }
            }
            return foundHostile;
        }
        /// <summary>
        /// Re-applies any maximize flag first. Then, only when no hostile fleet is in orbit, it
        /// recharges the shield and buys armies and platforms; while a hostile fleet is present,
        /// nothing changes this turn.
        /// </summary>
        public void TurnUpdate()
        {
            if (maximizeArmy) MaximizeArmy = true;
            if (MaximizeAntiShipWeapons) MaximizeAntiShipWeapons = true;
            if (!EnemyFleetsInOrbit())
            {
                // Recharge is 250 per generator, times research and leader bonus, doubled at a
                // fortress. For example, 2 generators with both factors at 1.0 in a normal system
                // add 500; the total is then clamped to the maximum.
                currentShieldStrength += (int)(250 *
                    PlanetaryShieldGenerators *
                    Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryShield].Effect.Effectiveness *
                    Owner.Administration.LeaderBonus(LeaderPositions.General) *
                    (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1));
                if (currentShieldStrength > MaxPlanetaryShieldStrength)
                {
                    currentShieldStrength = MaxPlanetaryShieldStrength;
                }
                // Units that can be added this turn: the room left under capacity, limited by the
                // per-turn build rate, which is at least 1. For example, Barracks effectiveness 10
                // in a fortress gives a capacity of 20; with 15 present that leaves 5, and a build
                // coefficient of 0.3 limits it to 3. A negative value skips the loop.
                int newArmiesAvailable = (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.Barracks].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1) - DefendingArmy.Size);
                newArmiesAvailable = Math.Min(newArmiesAvailable,
                    Math.Max(1, (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.Barracks].Effect.Effectiveness * ArmyBuildCoef)));
                for (int i = 0; i < newArmiesAvailable; i++)
                {
                    // While the army is below the Defensive race bonus's Data1 count and below
                    // target, units are added free. Beyond that, each unit costs ArmyCost, and the
                    // loop stops when minerals run short or the target is reached.
                    if ((Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive] != null) &&
                    (Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive].Data1 > DefendingArmy.Size) &&
                        (DefendingArmy.Size < targetArmySize)
                        )
                    {
                        DefendingArmy.Size += 1;
                    }
                    else
                    {
                        if ((Owner.MineralStock < ArmyCost) ||
                        (DefendingArmy.Size >= targetArmySize))
                        {
                            break;
                        }
                        DefendingArmy.Size += 1;
                        Owner.MineralStock -= ArmyCost;
                    }
                }
                // Above the maximum, for example after research or the system type changed, the
                // surplus is removed and half its cost refunded using integer division: 2 extra
                // units at cost 100 return 100.
                if (DefendingArmy.Size > MaxArmies)
                {
                    Owner.MineralStock += (DefendingArmy.Size - MaxArmies) * ArmyCost / 2;
                    DefendingArmy.Size = MaxArmies;
                }
                // build new weapon platforms
                int newAntiShipWeaponsAvailable = (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1) - AntiShipWeapons);
                // Same rate limit as for the army, using missile research, the missile build
                // coefficient and the Data2 free allowance.
                newAntiShipWeaponsAvailable = Math.Min(newAntiShipWeaponsAvailable,
                    Math.Max(1, (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Effect.Effectiveness * PlanetMissileBuildCoef)));
                for (int i = 0; i < newAntiShipWeaponsAvailable; i++)
                {
                    if ((Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive] != null) &&
                    (Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive].Data2 > AntiShipWeapons) &&
                        (AntiShipWeapons < TargetAntiShipWeapons)
                        )
                    {
                        AntiShipWeapons += 1;
                    }
                    else
                    {
                        if ((Owner.MineralStock < PlanetMissileCost) ||
                        (AntiShipWeapons >= TargetAntiShipWeapons))
                        {
                            break;
                        }
                        AntiShipWeapons += 1;
                        Owner.MineralStock -= PlanetMissileCost;
                    }
                }
                // Same trim and half refund as for armies, using PlanetMissileCost.
                if (AntiShipWeapons > MaxAntiShipWeapons)
                {
                    Owner.MineralStock += (AntiShipWeapons - MaxAntiShipWeapons) * PlanetMissileCost / 2;
                    AntiShipWeapons = MaxAntiShipWeapons;
                }
            }
        }
        /// <summary>
        /// Forecasts what TurnUpdate will spend, using the same capacity and rate limits, minus the
        /// counts the Defensive bonus supplies, and limited by what is still missing to each
        /// target. For example, 3 buildable armies with 2 missing at ArmyCost 100 give 200. It does
        /// not check the mineral stock, and returns 0 while a hostile fleet is in orbit, since
        /// nothing is built then.
        /// </summary>
        public int MineralsNeededNextTurn()
        {
            if (!EnemyFleetsInOrbit())
            {
                int newArmiesAvailable = (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.Barracks].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1) - DefendingArmy.Size);
                newArmiesAvailable = Math.Min(newArmiesAvailable,
                    Math.Max(1, (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.Barracks].Effect.Effectiveness * PlanetaryDefense.ArmyBuildCoef)));
                if (Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive] != null)
                {
                    // it does not cost ore, what you get from the rbonus, but those are not produced by the planet
                    newArmiesAvailable = Math.Max(0, newArmiesAvailable - (int)Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive].Data1);
                }
                // build new weapon platforms

                int newAntiShipWeaponsAvailable = (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1) - AntiShipWeapons);
                newAntiShipWeaponsAvailable = Math.Min(newAntiShipWeaponsAvailable,
                    Math.Max(1, (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Effect.Effectiveness * PlanetMissileBuildCoef)));
                if (Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive] != null)
                {
                    newAntiShipWeaponsAvailable = Math.Max(0, newAntiShipWeaponsAvailable - (int)Owner.RaceDescription.RaceBonuses[RaceSpecials.Defensive].Data2);
                }
                // Each count is capped by the gap to its target, floored at zero, so a target that
                // is already met adds no cost.
                return Math.Min(newArmiesAvailable, Math.Max(0, targetArmySize - DefendingArmy.Size)) * ArmyCost +
                    Math.Min(newAntiShipWeaponsAvailable, Math.Max(0, TargetAntiShipWeapons - AntiShipWeapons)) * PlanetMissileCost;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Setting true pins the target to MaxArmies and raises an event. Setting false freezes the
        /// target at the current army size, so building stops.
        /// </summary>
        public bool MaximizeArmy
        {
            get { return maximizeArmy; }
            set
            {
                if (value)
                {
                    maximizeArmy = true;
                    this.targetArmySize = MaxArmies;
                    GameEventsManager.Instance.RaiseEvent(GameEvents.planetaryDefence_MaximizeArmyChanged, this);
                }
                else
                {
                    this.targetArmySize = DefendingArmy.Size;
                    maximizeArmy = false;
                }
            }
        }
        /// <summary>
        /// Works like MaximizeArmy, but the false branch writes the backing field directly, so no
        /// target-changed event is raised when the target is frozen.
        /// </summary>
        public bool MaximizeAntiShipWeapons
        {
            get { return maximizeAntiShipWeapons; }
            set
            {
                if (value)
                {
                    maximizeAntiShipWeapons = true;
                    TargetAntiShipWeapons = MaxAntiShipWeapons;
                    GameEventsManager.Instance.RaiseEvent(GameEvents.planetaryDefence_MaximizeAntiShipWeaponsChanged, this);
                }
                else
                {
                    targetAntiShipWeapons_Val = AntiShipWeapons;
                    maximizeAntiShipWeapons = false;
                }
            }
        }
        /// <summary>
        /// Capacity is Barracks effectiveness, truncated and doubled at a fortress; TurnUpdate
        /// trims armies above it.
        /// </summary>
        public int MaxArmies
        {
            get
            {
                return (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.Barracks].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1));
            }
        }
        public int MaxAntiShipWeapons
        {
            get
            {
                return (int)(Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Effect.Effectiveness * (OwningSystem.SystemType == SystemTypes.Fortress ? 2 : 1));
            }
        }
        public int NextLayerPlanetaryShieldCost
        {
            get
            {
                // Each layer costs 20000 more than the one before: the first costs 20000, the
                // second 40000, the third 60000.
                return 20000 * (1 + PlanetaryShieldGenerators);
            }
        }
        public int PlanetaryShieldStrength
        {
            get
            {
                return currentShieldStrength;
            }
            set
            {
                // Negative values are clamped to zero; for example, setting -300 stores 0.
                currentShieldStrength = Math.Max(value, 0);
            }
        }

        public int MaxPlanetaryShieldStrength
        {
            get
            {
                // 1000 points per generator, scaled by shield research and the protection bonus,
                // then truncated. With no generators the cap is 0, so TurnUpdate holds the charge
                // at 0.
                return (int)(1000 * PlanetaryShieldGenerators * Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryShield].Effect.Effectiveness * DefenseBonus[(int)ProtectionBonus]);
            }
        }
        #region Loading / Saving
        /// <summary>
        /// Rebuilds an instance from saved data with a new Army. Both targets are set through their
        /// properties, so their change events fire during loading.
        /// </summary>
        public PlanetaryDefense(PlanetaryDefenseData data)
        {
            AntiShipWeapons = data.AntiShipWeapons;

            currentShieldStrength = data.currentShieldStrength;
            DefendingArmy = new Army(data.DefendingArmy);
            maximizeAntiShipWeapons = data.maximizeAntiShipWeapons;
            maximizeArmy = data.maximizeArmy;
            owningSystemID = data.owningSystemID;
            PlanetaryShieldGenerators = data.PlanetaryShieldGenerators;
            TargetAntiShipWeapons = data.TargetAntiShipWeapons;
            targetArmySize = data.targetArmySize;
        }
        /// <summary>
        /// Overwrites this instance in place and restores the existing army object instead of
        /// replacing it, so references held to DefendingArmy stay valid.
        /// </summary>
        public void Restore(PlanetaryDefenseData data)
        {
            AntiShipWeapons = data.AntiShipWeapons;

            currentShieldStrength = data.currentShieldStrength;
            DefendingArmy.Restore(data.DefendingArmy);
            maximizeAntiShipWeapons = data.maximizeAntiShipWeapons;
            maximizeArmy = data.maximizeArmy;
            owningSystemID = data.owningSystemID;
            PlanetaryShieldGenerators = data.PlanetaryShieldGenerators;
            TargetAntiShipWeapons = data.TargetAntiShipWeapons;
            targetArmySize = data.targetArmySize;
        }
        /// <summary>
        /// Copies each saved field into a new data object and stores the army through its own
        /// Store.
        /// </summary>
        public PlanetaryDefenseData Store()
        {
            PlanetaryDefenseData returnData = new PlanetaryDefenseData();
            returnData.AntiShipWeapons = this.AntiShipWeapons;
            returnData.currentShieldStrength = this.currentShieldStrength;
            returnData.DefendingArmy = this.DefendingArmy.Store();
            returnData.maximizeAntiShipWeapons = this.maximizeAntiShipWeapons;
            returnData.maximizeArmy = this.maximizeArmy;
            returnData.owningSystemID = this.owningSystemID;
            returnData.PlanetaryShieldGenerators = this.PlanetaryShieldGenerators;
            returnData.TargetAntiShipWeapons = this.TargetAntiShipWeapons;
            returnData.targetArmySize = this.targetArmySize;
            return returnData;
        }
        #endregion
    }
}
