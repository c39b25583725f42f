/*
 * Builds ship designs for computer players: a minimal template for each hull class, then
 * randomized upgrades that add hull size, weapons, armor and shields, and electronics or hull
 * equipment, each kept within a mineral and a slot budget. CreateBaseShip returns a new design
 * holding only its hull size and, for most classes, one engine. Each Upgrade method changes the
 * design it is given and returns that same object. UpgradeHullSize hands the unspent minerals back
 * through a ref parameter; the other upgrades take their budgets by value. The preference
 * properties shape which weapon and shield types get picked, and every random choice draws on
 * modInitiate.Random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LostEmpire.GameLogic;

namespace LostEmpire.AI
{
    class ShipDesignerAI
    {
        /// <summary>
        /// Shared object handed out by GetInstance; it is created on the first call and reused
        /// after that.
        /// </summary>
        protected static ShipDesignerAI instance;

        /// <summary>
        /// Weapon type tried on the first pass of UpgradeWeapons and on about 65% of its later
        /// passes.
        /// </summary>
        protected WeaponTypes preferedWeaponType = WeaponTypes.Antimatter;
        /// <summary>
        /// UpgradeWeapons skips any pass whose drawn weapon type equals this one, so a type set
        /// here is never installed by it.
        /// </summary>
        protected WeaponTypes ignoreWeaponType = WeaponTypes.None;
        /// <summary>
        /// No initializer, so this holds the enum's default value until PreferedShield is set;
        /// UpgradeArmor uses it on about 80% of its calls.
        /// </summary>
        protected Sci_Shields preferedShieldType;
        /// <summary>
        /// Template designs indexed by the hull class cast to int, so every HullClasses value used
        /// here must fall within the eight slots; they are used only to read base build costs.
        /// </summary>
        protected HullDesign[] baseShips = new HullDesign[8];

        /// <summary>
        /// Builds one template per hull class for player index 0, so the base cost properties come
        /// from these player-independent designs.
        /// </summary>
        public ShipDesignerAI()
        {
            baseShips[(int)HullClasses.Scout] = CreateBaseScout(0);
            baseShips[(int)HullClasses.Patrol] = CreateBasePatrol(0);
            baseShips[(int)HullClasses.Frigate] = CreateBaseFrigate(0);
            baseShips[(int)HullClasses.Destroyer] = CreateBaseDestroyer(0);
            baseShips[(int)HullClasses.Cruiser] = CreateBaseCruiser(0);
            baseShips[(int)HullClasses.Colonyship] = CreateBaseColonyship(0);
            baseShips[(int)HullClasses.Battleship] = CreateBaseBattleship(0);
            baseShips[(int)HullClasses.Starbase] = CreateBaseStarbase(0);
        }

        /// <summary>
        /// Returns the singleton instance of this class
        /// </summary>
        /// <returns></returns>
        public static ShipDesignerAI GetInstance()
        {
            if (instance == null)
            {
                instance = new ShipDesignerAI();
            }
            return instance;
        }

        #region Modifiers

        public WeaponTypes PreferedWeapon
        {
            get { return preferedWeaponType; }
            set { preferedWeaponType = value; }
        }

        public WeaponTypes IgnoreWeapon
        {
            get { return ignoreWeaponType; }
            set { ignoreWeaponType = value; }
        }

        public Sci_Shields PreferedShield
        {
            get { return preferedShieldType; }
            set { preferedShieldType = value; }
        }

        /// <summary>
        /// Build cost of the scout template; the other base cost properties below read their own
        /// class's template in the same way.
        /// </summary>
        public int baseScoutCost
        {
            get { return baseShips[(int)HullClasses.Scout].BuildCost; }
        }

        public int basePatrolCost
        {
            get { return baseShips[(int)HullClasses.Patrol].BuildCost; }
        }

        public int baseFrigateCost
        {
            get { return baseShips[(int)HullClasses.Frigate].BuildCost; }
        }

        public int baseDestroyerCost
        {
            get { return baseShips[(int)HullClasses.Destroyer].BuildCost; }
        }

        public int baseCruiserCost
        {
            get { return baseShips[(int)HullClasses.Cruiser].BuildCost; }
        }

        public int baseColonyshipCost
        {
            get { return baseShips[(int)HullClasses.Colonyship].BuildCost; }
        }

        public int baseBattleshipCost
        {
            get { return baseShips[(int)HullClasses.Battleship].BuildCost; }
        }

        public int baseStarbaseCost
        {
            get { return baseShips[(int)HullClasses.Starbase].BuildCost; }
        }

        #endregion

        #region Create base ships

        /// <summary>
        /// Sets the hull size to the class minimum and installs one fission engine; the other
        /// Create methods follow the same pattern with a different engine or module.
        /// </summary>
        protected HullDesign CreateBaseScout(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Scout, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        protected HullDesign CreateBasePatrol(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Patrol, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        protected HullDesign CreateBaseFrigate(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Frigate, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.FusionEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        protected HullDesign CreateBaseDestroyer(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Destroyer, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.FusionEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        protected HullDesign CreateBaseCruiser(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Cruiser, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.DuridiumEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        /// <summary>
        /// The only template that gets a colonization module on top of its hull and fusion engine.
        /// </summary>
        protected HullDesign CreateBaseColonyship(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Colonyship, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.FusionEngine].NumberOfItemsInstalled = 1;
            design.HullEquipment[Sci_HullEquipment.ColonizationModule].NumberOfItemsInstalled = 1;
            return design;
        }

        protected HullDesign CreateBaseBattleship(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Battleship, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            design.Engines[Sci_Engines.DuridiumEngine].NumberOfItemsInstalled = 1;
            return design;
        }

        /// <summary>
        /// The starbase template is the only one that gets no engine, just the minimum hull size.
        /// </summary>
        protected HullDesign CreateBaseStarbase(int playerIndex)
        {
            HullDesign design = new HullDesign(HullClasses.Starbase, playerIndex);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = design.HullClassInfo.MinHullSize;
            return design;
        }

        #endregion

        #region Upgrade designs
        /// <summary>
        /// Scales the template's build cost by the player's government ship-cost modifier, so a
        /// base cost of 100 with a modifier of 0.9 gives 90. An unlisted class returns -1 straight
        /// away, without the multiplication.
        /// </summary>
        public float BaseCost(Player player, HullClasses type)
        {
            float val = -1;
            switch (type)
            {
                case HullClasses.Battleship:
                    val = baseBattleshipCost;
                    break;
                case HullClasses.Colonyship:
                    val = baseColonyshipCost;
                    break;
                case HullClasses.Cruiser:
                    val = baseCruiserCost;
                    break;
                case HullClasses.Destroyer:
                    val = baseDestroyerCost;
                    break;
                case HullClasses.Frigate:
                    val = baseFrigateCost;
                    break;
                case HullClasses.Patrol:
                    val = basePatrolCost;
                    break;
                case HullClasses.Scout:
                    val = baseScoutCost;
                    break;
                case HullClasses.Starbase:
                    val = baseStarbaseCost;
                    break;
                default: return -1;
            }
            return val * player.Government.GovernmentModifier(GovernmentModifiers.ShipBuilCost);
        }

        /// <summary>
        /// Looks up the mineral cost of the weapon the player has researched at the given index in
        /// the table for that type. The index is the number ChooseWeapon returned, used directly as
        /// the table key. Any type outside the five listed here costs 0.
        /// </summary>
        protected int GetWeaponCost(WeaponTypes weaponType, int index, Player player)
        {
            int cost = 0;
            switch (weaponType)
            {
                case WeaponTypes.Antimatter:
                    cost = player.SciAntimatterWeapons[index].Data.MineralCost;
                    break;
                case WeaponTypes.Energy:
                    cost = player.SciEnergyWeapons[index].Data.MineralCost;
                    break;
                case WeaponTypes.Missile:
                    cost = player.SciMissileWeapons[index].Data.MineralCost;
                    break;
                case WeaponTypes.Planetary:
                    cost = player.SciPlanetaryWeapons[index].Data.MineralCost;
                    break;
                case WeaponTypes.Plasma:
                    cost = player.SciPlasmaWeapons[index].Data.MineralCost;
                    break;
            }

            return cost;
        }

        /// <summary>
        /// Maps a weapon type to the player's level in the matching science area; any other type,
        /// such as None, gives 0.
        /// </summary>
        protected int GetAreaLevel(WeaponTypes weaponType, Player player)
        {
            switch (weaponType)
            {
                case WeaponTypes.Antimatter:
                    return player.GetAreaLevel(Sci_Areas.AntimatterWeapons);
                case WeaponTypes.Energy:
                    return player.GetAreaLevel(Sci_Areas.EnergyWeapons);
                case WeaponTypes.Plasma:
                    return player.GetAreaLevel(Sci_Areas.PlasmaWeapons);
                case WeaponTypes.Missile:
                    return player.GetAreaLevel(Sci_Areas.MissileWeapons);
                case WeaponTypes.Planetary:
                    return player.GetAreaLevel(Sci_Areas.PlanetaryWeapons);
                default: return 0;
            }
        }

        /// <summary>
        /// Collects every weapon of the given type that the player has researched (Level &gt; 0)
        /// and that fits a free slot of matching size on the ship, then returns one of them at
        /// random, or -1 if none qualify. The numbers added are positions in this list, and the
        /// callers use them as indexes into the weapon tables. The free slot counts come from the
        /// ship's last CalculateFreeWeaponSpace call.
        /// </summary>
        protected int ChooseWeapon(WeaponTypes weaponType, HullDesign ship, Player player)
        {
            List<int> choices = new List<int>();

            switch (weaponType)
            {
                case WeaponTypes.Antimatter:
                    // A point-defence autocannon is only a candidate on about one draw in five
                    // (NextDouble > 0.8), so small, medium and large weapons are preferred even
                    // when point-defence slots are free.
                    if (player.SciAntimatterWeapons[Sci_AntimatterWeapons.AntimatterAutocannon].Level > 0
                        && ship.FreePointDefenceSlots > 0 && modInitiate.Random.NextDouble() > 0.8)
                    {
                        choices.Add(0);
                    }
                    if (player.SciAntimatterWeapons[Sci_AntimatterWeapons.AnitmatterBlaster].Level > 0
                        && ship.FreeSmallSlots > 0)
                    {
                        choices.Add(1);
                    }
                    if (player.SciAntimatterWeapons[Sci_AntimatterWeapons.AntimatterBeam].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(2);
                    }
                    if (player.SciAntimatterWeapons[Sci_AntimatterWeapons.AntimatterCannon].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(3);
                    }
                    break;
                case WeaponTypes.Energy:
                    if (player.SciEnergyWeapons[Sci_EnergyWeapons.ParticleAutocannon].Level > 0
                        && ship.FreePointDefenceSlots > 0 && modInitiate.Random.NextDouble() > 0.8)
                    {
                        choices.Add(0);
                    }
                    if (player.SciEnergyWeapons[Sci_EnergyWeapons.LaserBlaster].Level > 0
                        && ship.FreeSmallSlots > 0)
                    {
                        choices.Add(1);
                    }
                    if (player.SciEnergyWeapons[Sci_EnergyWeapons.PhotonBeam].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(2);
                    }
                    if (player.SciEnergyWeapons[Sci_EnergyWeapons.IonCannon].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(3);
                    }
                    break;
                case WeaponTypes.Plasma:
                    if (player.SciPlasmaWeapons[Sci_PlasmaWeapons.PlasmaAutocannon].Level > 0
                        && ship.FreePointDefenceSlots > 0 && modInitiate.Random.NextDouble() > 0.8)
                    {
                        choices.Add(0);
                    }
                    if (player.SciPlasmaWeapons[Sci_PlasmaWeapons.PlasmaBlaster].Level > 0
                        && ship.FreeSmallSlots > 0)
                    {
                        choices.Add(1);
                    }
                    if (player.SciPlasmaWeapons[Sci_PlasmaWeapons.PlasmaBeam].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(2);
                    }
                    if (player.SciPlasmaWeapons[Sci_PlasmaWeapons.FusionCannon].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(3);
                    }
                    break;
                // Missiles have no point-defence entry and list two weapons for each slot size, so
                // this case can return numbers 0 through 5.
                case WeaponTypes.Missile:
                    if (player.SciMissileWeapons[Sci_MissileWeapons.SharkRocket].Level > 0
                        && ship.FreeSmallSlots > 0)
                    {
                        choices.Add(0);
                    }
                    if (player.SciMissileWeapons[Sci_MissileWeapons.HunterRocket].Level > 0
                        && ship.FreeSmallSlots > 0)
                    {
                        choices.Add(1);
                    }
                    if (player.SciMissileWeapons[Sci_MissileWeapons.HavocHeavyMissile].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(2);
                    }
                    if (player.SciMissileWeapons[Sci_MissileWeapons.PenetratorHeavyMissile].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(3);
                    }
                    if (player.SciMissileWeapons[Sci_MissileWeapons.EliminatorTorpedo].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(4);
                    }
                    if (player.SciMissileWeapons[Sci_MissileWeapons.DevastatorTorpedo].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(5);
                    }
                    break;
                // Planetary weapons only fill medium and large slots.
                case WeaponTypes.Planetary:
                    if (player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.ParticleBeam].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(0);
                    }
                    if (player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.MassDrivers].Level > 0
                        && ship.FreeMediumSlots > 0)
                    {
                        choices.Add(1);
                    }
                    if (player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.ElectroMagneticRay].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(2);
                    }
                    if (player.SciPlanetaryWeapons[Sci_PlanetaryWeapons.UltraBeam].Level > 0
                        && ship.FreeLargeSlots > 0)
                    {
                        choices.Add(3);
                    }
                    break;
            }

            // The -1 result tells UpgradeWeapons to skip this pass and draw again.
            if (choices.Count == 0)
            {
                return -1;
            }

            int index = modInitiate.Random.Next(0, choices.Count);
            return choices[index];
        }

        /// <summary>
        /// Adds count on top of whatever is already installed for that weapon, so repeated passes
        /// that pick the same weapon add up. Any type outside the five listed is ignored.
        /// </summary>
        protected void AddWeaponType(WeaponTypes weaponType, int index, HullDesign ship, Player player, int count)
        {
            switch (weaponType)
            {
                case WeaponTypes.Antimatter:
                    ship.AntimatterWeapons[index].NumberOfItemsInstalled += count;
                    break;
                case WeaponTypes.Energy:
                    ship.EnergyWeapons[index].NumberOfItemsInstalled += count;
                    break;
                case WeaponTypes.Missile:
                    ship.MissileWeapons[index].NumberOfItemsInstalled += count;
                    break;
                case WeaponTypes.Planetary:
                    ship.PlanetaryWeapons[index].NumberOfItemsInstalled += count;
                    break;
                case WeaponTypes.Plasma:
                    ship.PlasmaWeapons[index].NumberOfItemsInstalled += count;
                    break;
            }
        }

        /// <summary>
        /// Makes up to 50 passes. Each pass draws a weapon type, picks an affordable weapon that
        /// fits, and installs a random number of it while taking minerals and slots off the
        /// budgets. It stops early when the money runs out or when no weapon slot is left.
        /// </summary>
        public HullDesign UpgradeWeapons(Player player, HullDesign ship, FleetType type, int maxMinerals, int maxSlots)
        {
            WeaponTypes newWeaponType = WeaponTypes.Energy;

            // Free slot counts have to be current before ChooseWeapon reads them; they are
            // recalculated again after each install.
            ship.CalculateFreeWeaponSpace();

            for (int k = 0; k < 50; k++)
            {
                // The first pass always uses the preferred type. After that the preferred type
                // wins about 65% of the time.
                if (modInitiate.Random.NextDouble() < 0.65 || k == 0)
                {
                    newWeaponType = preferedWeaponType;
                }
                else
                {
                    if (type == FleetType.Invasion)
                    {
                        // Invasion fleets take their other type from ProductionAI's preference for
                        // attack fleets, while other fleets draw a random enum value from 0 to 3.
                        newWeaponType = ProductionAI.GetPreferedWeaponType(player, FleetType.Attack);
                    }
                    else
                    {
                        newWeaponType = (WeaponTypes)modInitiate.Random.Next(0, 4);
                    }
                }
                if (newWeaponType != ignoreWeaponType)
                {
                    int weaponIndex = ChooseWeapon(newWeaponType, ship, player);
                    if (weaponIndex != -1)
                    {
                        int weaponCost = GetWeaponCost(newWeaponType, weaponIndex, player);
                        // Integer division, so a budget of 1000 with a cost of 150 affords 6
                        // weapons, and a budget below the cost affords 0.
                        int weaponCount = maxMinerals / weaponCost;

                        if (weaponCount > maxSlots)
                        {
                            weaponCount = maxSlots;
                        }

                        // Once no more of the chosen weapon can be afforded, or the slot budget is
                        // used up, the design is returned as it stands and any remaining passes
                        // are skipped.
                        if (weaponCount == 0)
                        {
                            return ship;
                        }

                        // Random.Next excludes its upper bound, so a count of 5 becomes 1 to 4. A
                        // count of 1 stays 1 because Next(1, 1) returns 1. With only one free slot
                        // the full count is kept.
                        if (ship.FreeWeaponSlots > 1)
                        {
                            weaponCount = modInitiate.Random.Next(1, weaponCount);
                        }
                        
                        maxSlots -= weaponCount;
                        AddWeaponType(newWeaponType, weaponIndex, ship, player, weaponCount);

                        // The total is only charged when the budget is larger than a single
                        // weapon's cost. When the budget equals that cost, nothing is charged, and
                        // the loop goes on only if at least 250 minerals remain.
                        if (maxMinerals > weaponCost)
                        {
                            // Worked example: 1000 minerals, cost 150, 4 slots, count drawn as 2;
                            // this leaves 700 minerals and 2 slots.
                            maxMinerals -= weaponCost * weaponCount;
                        }
                        else
                        {
                            if (maxMinerals < 250)
                            {
                                return ship;
                            }
                        }
                        ship.CalculateFreeWeaponSpace();
                        if (ship.FreeWeaponSlots == 0 || maxSlots == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return ship;
        }

        /// <summary>
        /// Adds as many hull size steps as the minerals pay for, capped by the smaller of the
        /// player's hull size research level and the class's max-minus-min range. The minerals
        /// spent are taken off the caller's budget through the ref parameter.
        /// </summary>
        public HullDesign UpgradeHullSize(Player player, HullDesign ship, ref int maxMinerals)
        {
            HullClasses hullType = ship.HullClass;
            int hullSize = ship.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled;
            int cost = player.SciHullEquip[Sci_HullEquipment.HullSize].Data.MineralCost;
            float count = (float)maxMinerals / (float)cost;

            // The cap is a range, not an absolute size, and it is added to whatever size is
            // already installed; on a template design that starts at MinHullSize, this keeps the
            // result within MaxHullSize.
            int maxSize = ship.HullClassInfo.MaxHullSize - ship.HullClassInfo.MinHullSize;
            maxSize = Math.Min(ship.HullEquipment[Sci_HullEquipment.HullSize].Science.Level, maxSize);

            // Example: 500 minerals at a cost of 120 give 4.17 steps. With a range of 10 and a
            // research level of 3 the cap is 3, so 3 steps are added and 140 minerals are left.
            if (count > maxSize)
            {
                ship.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled += maxSize;
                maxMinerals -= maxSize * cost;
            }
            else
            {
                ship.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled += (int) Math.Floor(count);
                maxMinerals -= (int) Math.Floor(count) * cost;
            }

            hullSize = ship.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled;
            return ship;
        }

        /// <summary>
        /// Gives about 70% of the slots to reactive armor and the rest to one shield type. Shields
        /// are only added once the full armor share has been installed.
        /// </summary>
        public HullDesign UpgradeArmor(Player player, HullDesign ship, int maxMinerals, int maxSlots)
        {
            // Truncating cast: 10 slots give 7 for armor and 3 for shields, while 1 slot gives 0
            // for armor and keeps 1 for shields.
            int maxReactiveArmor = (int)(maxSlots * 0.7f);
            maxSlots -= maxReactiveArmor;

            int cost = player.SciHullEquip[Sci_HullEquipment.ReactiveArmor].Data.MineralCost;
            int count = maxMinerals / cost;

            // The comparison is strict, so when the affordable count exactly equals the armor
            // share, all of it goes on as armor and the method returns without any shields.
            if (count > maxReactiveArmor)
            {
                ship.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled += maxReactiveArmor;
                maxMinerals -= maxReactiveArmor * cost;
            }
            else
            {
                ship.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled += count;
                return ship;
            }

            // This local hides the field of the same name. The field is read below through this.
            Sci_Shields preferedShieldType = Sci_Shields.EnergyShield;

            if (modInitiate.Random.NextDouble() < 0.8)
            {
                preferedShieldType = this.preferedShieldType;
            }
            else
            {
                // Random enum value from 0 to 2, used about one time in five.
                preferedShieldType = (Sci_Shields)modInitiate.Random.Next(0, 3);
            }

            int shieldCost = player.SciShields[preferedShieldType].Data.MineralCost;
            int shieldCount = maxMinerals / shieldCost;

            if (shieldCount > maxSlots)
            {
                // Assigns rather than adds, so any shields of this type already on the design are
                // replaced by the new count, capped by the leftover slots.
                ship.Shields[preferedShieldType].NumberOfItemsInstalled = maxSlots;
            }
            else
            {
                ship.Shields[preferedShieldType].NumberOfItemsInstalled = shieldCount;
            }
            return ship;
        }

        /// <summary>
        /// Splits the slot budget at random between electronics and hull equipment. It then
        /// installs random researched items one at a time while the minerals last, making at most
        /// 20 draws for each group.
        /// </summary>
        public HullDesign UpgradeElectronicsAndEquipment(Player player, HullDesign ship, int maxMinerals, int maxSlots)
        {
            int electroLevel = player.GetAreaLevel(Sci_Areas.Electronics);
            int equipLevel = player.GetAreaLevel(Sci_Areas.HullEquipment);
            int rnd;
            int electronicCount = 0;
            int hullEquipCount = 0;
            // Counts maxSlots down to zero. Each slot goes to electronics about 40% of the time
            // and to hull equipment otherwise.
            for (; maxSlots > 0; maxSlots--)
            {
                if (modInitiate.Random.NextDouble() > 0.6)
                {
                    electronicCount++;
                }
                else
                {
                    hullEquipCount++;
                }
            }

            List<int> electroChoices = new List<int>();
            List<int> equipChoices = new List<int>();

            // Only researched items become candidates. The numbers stored are enum values cast to
            // int and are used as indexes again below.
            if (player.SciHullEquip[Sci_HullEquipment.CombatDrive].Level > 0)
            {
                equipChoices.Add((int)Sci_HullEquipment.CombatDrive);
            }
            if (player.SciHullEquip[Sci_HullEquipment.FighterBays].Level > 0)
            {
                equipChoices.Add((int)Sci_HullEquipment.FighterBays);
            }
            if (player.SciHullEquip[Sci_HullEquipment.BomberBays].Level > 0)
            {
                equipChoices.Add((int)Sci_HullEquipment.BomberBays);
            }

            if (player.SciElectronics[Sci_Electronics.EMPRay].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.EMPRay);
            }
            if (player.SciElectronics[Sci_Electronics.NeuralNetworkTargeting].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.NeuralNetworkTargeting);
            }
            if (player.SciElectronics[Sci_Electronics.ECM].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.ECM);
            }
            if (player.SciElectronics[Sci_Electronics.TargetingScrambler].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.TargetingScrambler);
            }
            if (player.SciElectronics[Sci_Electronics.SensorBoosters].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.SensorBoosters);
            }
            // The later electronics also need an overall Electronics area level of at least 7, 10,
            // 13, 15 or 17 before they are offered.
            if (electroLevel >= 7 && player.SciElectronics[Sci_Electronics.WeaponScrambler].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.WeaponScrambler);
            }
            if (electroLevel >= 10 && player.SciElectronics[Sci_Electronics.GravityWell].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.GravityWell);
            }
            if (electroLevel >= 13 && player.SciElectronics[Sci_Electronics.IntertialBooster].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.IntertialBooster);
            }
            if (electroLevel >= 15 && player.SciElectronics[Sci_Electronics.PrecisionBoosters].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.PrecisionBoosters);
            }
            if (electroLevel >= 17 && player.SciElectronics[Sci_Electronics.PrecisionInhibitor].Level > 0)
            {
                electroChoices.Add((int)Sci_Electronics.PrecisionInhibitor);
            }


            // A draw whose item costs at least the remaining minerals is used up without
            // installing anything, so fewer items than counted can end up on the ship. Repeated
            // draws may install the same item more than once.
            for (int i = 0; i < 20 && electronicCount > 0 && electroChoices.Count > 0; i++)
            {
                rnd = modInitiate.Random.Next(0, electroChoices.Count);
                // The check is strict, so an item costing exactly the remaining minerals is not
                // bought.
                if (player.SciElectronics[electroChoices[rnd]].Data.MineralCost < maxMinerals)
                {
                    ship.Electronics[electroChoices[rnd]].NumberOfItemsInstalled += 1;
                    maxMinerals -= player.SciElectronics[electroChoices[rnd]].Data.MineralCost;
                    electronicCount--;
                }
            }

            // Hull equipment only gets the minerals the electronics loop left over.
            for (int i = 0; i < 20 && hullEquipCount > 0 && equipChoices.Count > 0; i++)
            {
                rnd = modInitiate.Random.Next(0, equipChoices.Count);
                if (player.SciHullEquip[equipChoices[rnd]].Data.MineralCost < maxMinerals)
                {
                    ship.HullEquipment[equipChoices[rnd]].NumberOfItemsInstalled += 1;
                    maxMinerals -= player.SciHullEquip[equipChoices[rnd]].Data.MineralCost;
                    hullEquipCount--;
                }
            }
            return ship;
        }
        #endregion

        #region Create Ship Design

        /// <summary>
        /// Unlike BaseCost, this returns the raw template cost with no government modifier. Scout,
        /// colony ship, starbase and any other class return 0.
        /// </summary>
        public int GetBaseCost(HullClasses shipType)
        {
            switch (shipType)
            {
                case HullClasses.Patrol:
                    return basePatrolCost;
                case HullClasses.Frigate:
                    return baseFrigateCost;
                case HullClasses.Destroyer:
                    return baseDestroyerCost;
                case HullClasses.Cruiser:
                    return baseCruiserCost;
                case HullClasses.Battleship:
                    return baseBattleshipCost;
            }
            return 0;
        }

        /// <summary>
        /// Builds a new template design for the player's index rather than copying the shared
        /// templates. An unlisted class returns null.
        /// </summary>
        public HullDesign CreateBaseShip(Player player, HullClasses shipType)
        {
            HullDesign bestDesign = null;
            switch (shipType)
            {
                case HullClasses.Scout:
                    bestDesign = CreateBaseScout(player.Index);
                    break;
                case HullClasses.Patrol:
                    bestDesign = CreateBasePatrol(player.Index);
                    break;
                case HullClasses.Frigate:
                    bestDesign = CreateBaseFrigate(player.Index);
                    break;
                case HullClasses.Destroyer:
                    bestDesign = CreateBaseDestroyer(player.Index);
                    break;
                case HullClasses.Cruiser:
                    bestDesign = CreateBaseCruiser(player.Index);
                    break;
                case HullClasses.Colonyship:
                    bestDesign = CreateBaseColonyship(player.Index);
                    break;
                case HullClasses.Battleship:
                    bestDesign = CreateBaseBattleship(player.Index);
                    break;
                case HullClasses.Starbase:
                    bestDesign = CreateBaseStarbase(player.Index);
                    break;
            }

            return bestDesign;
        }

        /// <summary>
        /// Adds fleet-specific equipment to a new template. Explore fleets get one deep space
        /// scanner and one communications scanner. Invasion fleets get one marine assault module,
        /// but only once it has been researched. Other fleet types get the plain template.
        /// </summary>
        public HullDesign CreateBaseShip(Player player, HullClasses shipType, FleetType type)
        {
            HullDesign design = CreateBaseShip(player, shipType);

            switch (type)
            {
                case FleetType.Explore:
                    design.Electronics[Sci_Electronics.DeepSpaceScanner].NumberOfItemsInstalled = 1;
                    design.Electronics[Sci_Electronics.CommunicationsScanner].NumberOfItemsInstalled = 1;
                    break;
                case FleetType.Invasion:
                    if (player.SciHullEquip[Sci_HullEquipment.MarineAssaultModule].Level > 0)
                    {
                        design.HullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled = 1;
                    }
                    break;
            }

            return design;
        }
        #endregion
    }
}
