/*
 * Models one player's ship design: nine equipment areas (hull equipment, engines, electronics,
 * shields and five weapon families), each backed by the owner's matching science table, plus
 * cached figures derived from what is installed. Every area raises EquipCountChanged when its
 * counts change, and the shared handler reruns CalculateAllData to refresh engine type, build
 * cost, free space and slots, attack, defence and electronic power, base range and the weapon
 * flags. The accessors read those cached fields, while Speed, Range, upkeep and the scanner ranges
 * are recomputed on each read from the owner's current tech, leaders and government. A design is
 * created either empty from a hull class and owner ID or from saved HullDesignData, and
 * StoreHullDesign, Restore and Clone carry it through that same data form. The owner is never held
 * directly; it is looked up from the global player table by ID on every use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.HullDesigner;

namespace LostEmpire.GameLogic
{
    class HullDesign
    {
        /// <summary>
        /// The engine type of a design without an engine.
        /// </summary>
        private const Sci_Engines NoEngine = (Sci_Engines)(-1);

        /// <summary>
        /// Only copied to and from HullDesignData here; nothing in this class reads it to make a
        /// decision.
        /// </summary>
        public bool Touched;
        #region Member Variables
        public string Name;
        /// <summary>
        /// When false, BaseUpkeep returns 0, so both FoodUpkeep and CreditsUpkeep come out as 0 for
        /// this design.
        /// </summary>
        public bool HasUpkeep { get { return hasUpkeep; } set { hasUpkeep = value; } }
        private bool hasUpkeep = true;
        /// <summary>
        /// Built with a back reference to this design; ApproveDesign hands its work to this object,
        /// and its state is saved and restored alongside the equipment.
        /// </summary>
        public HullDesigner.HullDesigner hullDesigner;
        /// <summary>
        /// Stored in and loaded from save data and exposed through Index; no calculation in this
        /// class uses it.
        /// </summary>
        private int index;
         /// <summary>
         /// Key into modInitiate.players; Owner resolves it on every access, so it must stay a
         /// valid player index for as long as the design is used.
         /// </summary>
         private int ownerID;
         /// <summary>
         /// Raw sum of mineral cost times installed count; BuildCost applies the government
         /// modifier on read, while BuildTime, BaseUpkeep and UpgradeCost use this raw figure.
         /// </summary>
         private int buildCost;         // The build cost of the current design
         /// <summary>
         /// HullSize minus one unit per installed item outside the hull-size entry; the subtraction
         /// is not clamped, so it goes below zero when more is installed than the hull holds.
         /// </summary>
         private int freeSpace;         // The amount of free space left
         /// <summary>
         /// Each slot counter starts at the hull class's allowance and loses one per equipment type
         /// that has any item installed, whatever the quantity of that type.
         /// </summary>
         private int freeElectronicSlots;
         private int freeEquipmentSlots;
         private int freePointDefenceSlots;
         private int freeSmallSlots;
         private int freeMediumSlots;
         private int freeLargeSlots;
         /// <summary>
         /// Set by CalculateEquipedWeapons: weapons, fighter or bomber bays, or the owner's
         /// HullGuardians tech each make this true.
         /// </summary>
         private bool hasShipToShipWeapons;
         private bool hasPlanetaryWeapons;
         /// <summary>
         /// Computed in CalculateStrength as the summed weapon and bay strengths, truncated to an
         /// int and then divided by 10 with integer division.
         /// </summary>
         private int attackPower;       // The attackpower of the design
         private int defensivePower;    // The defensive power of the design
         private int electronicPower;   // The electronic warfare power of the design
         /// <summary>
         /// Engine range before the engine tech and government fuel-range modifiers, which Range
         /// applies on read; 0 when no engine is installed.
         /// </summary>
         private float baseRange;         // The range of the engine used
         /// <summary>
         /// First engine index with items installed, or NoEngine; Speed and CalculateRange read it,
         /// so CalculateAllData must set it before CalculateRange runs.
         /// </summary>
         private Sci_Engines engineType;  // The type of engine used
         public  readonly HullClasses HullClass;  // The class of the hull used
         /// <summary>
         /// Per-hull-class multipliers (range, damage, shields, armour, electronics, speed, combat
         /// speed) and slot allowances that scale most derived figures below.
         /// </summary>
         private HullClassInfo hullClassInfo;
         /// <summary>
         /// Wraps all nine areas so CalculateFreeSpace and updateAllEquipment can walk them in one
         /// loop; rebuilt only by updateAllEquipment.
         /// </summary>
         public  AllEquipment allEquipmentAreas;
         /// <summary>
         /// Every equipment entry of every area, keyed by its science ID; CalculateEquipedWeapons
         /// scans its values.
         /// </summary>
         private Dictionary<int, Equipment> allEquipment;
        /// <summary>
        /// The public setter replaces the lookup outright, and CalculateEquipedWeapons will then
        /// scan whatever dictionary was assigned.
        /// </summary>
        public Dictionary<int, Equipment> AllEquipment
        {
            get { return allEquipment; }
            set { allEquipment = value; }
        } // Just a dictionary to enable many things.
         /// <summary>
         /// Fixed at construction: from the render manager for a new design, or from the saved
         /// value when loading.
         /// </summary>
         public readonly  RenderOptions RenderOptions;
        #region Equipment Areas
         /// <summary>
         /// Each area pairs an equipment class with a science enum and indexer type; the code below
         /// indexes areas both by int position and by enum value.
         /// </summary>
         private EquipArea<EquipmentGeneric, Sci_HullEquipment, HullEquipIndexer> hullEquipment;
        public EquipArea<EquipmentGeneric, Sci_HullEquipment, HullEquipIndexer> HullEquipment
        {
            get { return hullEquipment; }
        }
         private EquipArea<EquipmentEngine, Sci_Engines, EngineIndexer> engines;
        public EquipArea<EquipmentEngine, Sci_Engines, EngineIndexer> Engines
        {
            get { return engines; }
        }
         private EquipArea<EquipmentEW, Sci_Electronics, ElectronicsIndexer> electronics;
        public EquipArea<EquipmentEW, Sci_Electronics, ElectronicsIndexer> Electronics
        {
            get { return electronics; }
        }
         private EquipArea<EquipmentShield, Sci_Shields, ShieldsIndexer> shields;
        public EquipArea<EquipmentShield, Sci_Shields, ShieldsIndexer> Shields
        {
            get { return shields; }
        }
         private EquipArea<EquipmentWeapon, Sci_EnergyWeapons, EnergyWeaponsIndexer> energyWeapons;
        public EquipArea<EquipmentWeapon, Sci_EnergyWeapons, EnergyWeaponsIndexer> EnergyWeapons
        {
            get { return energyWeapons; }
        }
         private EquipArea<EquipmentWeapon, Sci_PlasmaWeapons, PlasmaWeaponsIndexer> plasmaWeapons;
        public EquipArea<EquipmentWeapon, Sci_PlasmaWeapons, PlasmaWeaponsIndexer> PlasmaWeapons
        {
            get { return plasmaWeapons; }
        }
         private EquipArea<EquipmentWeapon, Sci_AntimatterWeapons, AntimatterWeaponsIndexer> antimatterWeapons;
        public EquipArea<EquipmentWeapon, Sci_AntimatterWeapons, AntimatterWeaponsIndexer> AntimatterWeapons
        {
            get { return antimatterWeapons; }
        }
         private EquipArea<EquipmentWeapon, Sci_MissileWeapons, MissileWeaponsIndexer> missileWeapons;
        public EquipArea<EquipmentWeapon, Sci_MissileWeapons, MissileWeaponsIndexer> MissileWeapons
        {
            get { return missileWeapons; }
        }
         private EquipArea<EquipmentPlanetaryWeapon, Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer> planetaryWeapons;
        public EquipArea<EquipmentPlanetaryWeapon, Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer> PlanetaryWeapons
        {
            get { return planetaryWeapons; }
        }
        #endregion

        /// <summary>
        /// Builds the combined area wrapper and flattens every entry into the ID lookup; both
        /// collections are replaced, not merged, so it reflects the areas as they are at the moment
        /// of the call.
        /// </summary>
        private void updateAllEquipment()
        {
            // The wrapper lists the areas in a different order from the fields; only iteration
            // order depends on it, and the sums built from it do not.
            allEquipmentAreas = new AllEquipment( hullEquipment, engines, shields, energyWeapons, plasmaWeapons, antimatterWeapons, missileWeapons, planetaryWeapons, electronics );
            allEquipment = new System.Collections.Generic.Dictionary<int, Equipment>();

            foreach (IEquipArea area in allEquipmentAreas)
            {
                foreach (Equipment equipment in area)
                {
                    // Dictionary.Add throws if two entries share a science ID, so IDs must be
                    // unique across all nine areas.
                    allEquipment.Add(equipment.SciData.ID, equipment);
                }
            }
        }
        #endregion

        #region Constructor
        //---------
        // The constructor
        //---------
        public HullDesign( HullClasses hullClass, int ownerID )
        {
            // A new design starts with nothing installed; the cached figures keep their default
            // values until an area first raises EquipCountChanged.
            this.HullClass = hullClass;
            hullClassInfo = modInitiate.Hullclasses[(int)hullClass];
            // Must be set before the render option and the equip areas are created, since both go
            // through Owner, which reads this ID.
            this.ownerID = ownerID;
            // The designer is created before the equip areas exist, so it receives a design whose
            // areas are still unset at that moment.
            this.hullDesigner = new HullDesigner.HullDesigner(this);

            // The render option is chosen from the hull class and the owner's race.
            RenderOptions = ShipRenderManager.GetRenderOption(hullClass, Owner.Race);

            // Initialize the equip areas.
            hullEquipment = new EquipArea<EquipmentGeneric, Sci_HullEquipment, HullEquipIndexer>(Owner.SciHullEquip, this);
            // Each area receives the owner's science table for its family, which supplies mineral
            // costs, effects and levels for its entries.
            engines = new EquipArea<EquipmentEngine, Sci_Engines, EngineIndexer>(Owner.SciEngines, this);
            electronics = new EquipArea<EquipmentEW, Sci_Electronics, ElectronicsIndexer>(Owner.SciElectronics, this);
            shields = new EquipArea<EquipmentShield, Sci_Shields, ShieldsIndexer>(Owner.SciShields, this);
            energyWeapons = new EquipArea<EquipmentWeapon, Sci_EnergyWeapons, EnergyWeaponsIndexer>(Owner.SciEnergyWeapons, this);
            plasmaWeapons = new EquipArea<EquipmentWeapon, Sci_PlasmaWeapons, PlasmaWeaponsIndexer>(Owner.SciPlasmaWeapons, this);
            antimatterWeapons = new EquipArea<EquipmentWeapon, Sci_AntimatterWeapons, AntimatterWeaponsIndexer>(Owner.SciAntimatterWeapons, this);
            missileWeapons = new EquipArea<EquipmentWeapon, Sci_MissileWeapons, MissileWeaponsIndexer>(Owner.SciMissileWeapons, this);
            planetaryWeapons = new EquipArea<EquipmentPlanetaryWeapon, Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer>(Owner.SciPlanetaryWeapons, this);

            // Runs only after all nine areas exist, because the combined lookup and the event
            // subscriptions touch every one of them.
            SetupEquipment();
        }

        /// <summary>
        /// Shared by both constructors; each call adds another subscription per area, so calling it
        /// twice on one design would make every change recompute twice.
        /// </summary>
        private void SetupEquipment()
        {
            updateAllEquipment();

            // Register the interest in change of Equipment
            hullEquipment.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            engines.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            electronics.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            shields.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            energyWeapons.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            plasmaWeapons.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            antimatterWeapons.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            missileWeapons.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
            planetaryWeapons.EquipCountChanged += new EquipCountChanged(Equipment_EquipCountChanged);
        }
        #endregion

        #region Events

        /// <summary>
        /// A count change in any area triggers a full recomputation rather than an update of just
        /// the affected figure.
        /// </summary>
        private void Equipment_EquipCountChanged()
        {
            CalculateAllData();
        }
        #endregion

        #region Private methods
        //---------
        // Recalculates the free space after new equipment has been added/removed
        //---------
        private void CalculateAllData()
        {
            // Order matters: engineType feeds CalculateRange, and CalculateFreeSpace also
            // refreshes every slot counter as part of its work.
            engineType = FindEngineType();
            CalculateBuildCost();
            CalculateFreeSpace();
            CalculateStrength();
            CalculateRange();
            CalculateEquipedWeapons();
        }

        /// <summary>
        /// Sets the two flags read by HasShipToShipWeapons and HasPlanetaryWeapons; both start
        /// false on each run, so removing the last weapon clears them.
        /// </summary>
        private void CalculateEquipedWeapons()
        {
            hasShipToShipWeapons = false;
            foreach (Equipment equipment in allEquipment.Values)
            {
                // Any EquipmentWeapon entry with at least one item installed is enough to set the
                // flag, and the loop stops at the first match.
                if (equipment is EquipmentWeapon && equipment.NumberOfItemsInstalled > 0)
                {
                    hasShipToShipWeapons = true;
                    break;
                }
            }
            // Fighter and bomber bays count as ship-to-ship armament even when no weapon is
            // installed.
            if (hullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled > 0 || hullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled > 0)
            {
                hasShipToShipWeapons = true;
            }
            // If the owner has any level of HullGuardians, every design of that owner is marked
            // armed, whatever is installed.
            if (Owner.SciHullTechs[Sci_HullTechs.HullGuardians].Level > 0)
            {
                hasShipToShipWeapons = true;
            }

            hasPlanetaryWeapons = false;
            foreach (Equipment equipment in allEquipment.Values)
            {
                // The planetary flag is found separately by a type test for
                // EquipmentPlanetaryWeapon, stopping at the first entry with items installed.
                EquipmentPlanetaryWeapon planetarWeapon = equipment as EquipmentPlanetaryWeapon;
                if (planetarWeapon!=null && planetarWeapon.NumberOfItemsInstalled > 0)
                {
                    hasPlanetaryWeapons = true;
                    break;
                }
            }
        }
        //---------
        // Calculates the buildcost of the hull design
        //---------
        private void CalculateBuildCost()
        {
            // Sums mineral cost times installed count over every area, using the owner's science
            // data at the same index; for example 3 items at cost 20 plus 2 at cost 15 give 90.
            int cost = 0;
            int i;

            // Loop through all hullequipment.
            for( i = 0; i < hullEquipment.EndIndex; i++ )
                cost += Owner.SciHullEquip[i].Data.MineralCost * hullEquipment[i].NumberOfItemsInstalled;
            // Loop through all engines.
            for( i = 0; i < engines.EndIndex; i++ )
                cost += Owner.SciEngines[i].Data.MineralCost * engines[i].NumberOfItemsInstalled;
            // Loop through all electronics.
            for( i = 0; i < electronics.EndIndex; i++ )
                cost += Owner.SciElectronics[i].Data.MineralCost * electronics[i].NumberOfItemsInstalled;
            // Loop through all shields.
            for( i = 0; i < shields.EndIndex; i++ )
                cost += Owner.SciShields[i].Data.MineralCost * shields[i].NumberOfItemsInstalled;
            // Loop through all Energy weapons.
            for( i = 0; i < energyWeapons.EndIndex; i++ )
                cost += Owner.SciEnergyWeapons[i].Data.MineralCost * energyWeapons[i].NumberOfItemsInstalled;
            // Loop through all plasma weapons.
            for( i = 0; i < plasmaWeapons.EndIndex; i++ )
                cost += Owner.SciPlasmaWeapons[i].Data.MineralCost * plasmaWeapons[i].NumberOfItemsInstalled;
            // Loop through all antimatter weapons.
            for( i = 0; i < antimatterWeapons.EndIndex; i++ )
                cost += Owner.SciAntimatterWeapons[i].Data.MineralCost * antimatterWeapons[i].NumberOfItemsInstalled;
            // Loop through all missile weapons.
            for( i = 0; i < missileWeapons.EndIndex; i++ )
                cost += Owner.SciMissileWeapons[i].Data.MineralCost * missileWeapons[i].NumberOfItemsInstalled;
            // Loop through all planetary weapons.
            for( i = 0; i < planetaryWeapons.EndIndex; i++ )
                cost += Owner.SciPlanetaryWeapons[i].Data.MineralCost * planetaryWeapons[i].NumberOfItemsInstalled;

            // Store the new cost.
            buildCost = cost;

            // The cost is stored raw; the government modifier is applied only when BuildCost is
            // read.
            return;
        }

        /// <summary>
        /// Only baseRange is set here; tech and government modifiers are applied later by the Range
        /// getter.
        /// </summary>
        private void CalculateRange()
        {
            // If there is no engine in the ship, range is 0
            if (engineType == NoEngine)
            {
                baseRange = 0;
                return;
            }

            // MasterEngineMakers adds Data2 percent to range (Speed uses Data1): Data2 of 25 gives
            // 1.25, so hull range 1.0 and engine RangeMod 1.2 give 600 × 1.25 × 1.0 × 1.2 = 900.
            float engineBonus = 1.0f;
            if (Owner.RaceDescription.RaceBonuses[RaceSpecials.MasterEngineMakers]!=null)
            {
                engineBonus = 1.0f + (Owner.RaceDescription.RaceBonuses[RaceSpecials.MasterEngineMakers].Data2) / 100.0f;
            }

            // Base range is 600
            baseRange = 600 * engineBonus * hullClassInfo.Range * Owner.SciEngines[engineType].Effect.RangeMod;
        }
        //---------
        // Calculates all the various strengths
        //---------
        private void CalculateStrength()
        {
            // One accumulator is reused for three results; it is reset after attack and after
            // defence so each total starts from 0.
            float value = 0.0f;
            int i;

            // tally the energy weapons
            for( i = 0; i < energyWeapons.Length; i++ )
            {
                // Each weapon family gets 1 plus each of its three tech levels divided by 30;
                // energy levels 3, 6 and 0 give 1 + 0.1 + 0.2 = 1.3.
                value += WeaponStrength(energyWeapons[i], 1.0f + Owner.SciEngergyTechs[Sci_EnergyTechs.EnchancedPowerCoils].Level / 30.0f
                                                               + Owner.SciEngergyTechs[Sci_EnergyTechs.EnergyPenetration].Level / 30.0f
                                                               + Owner.SciEngergyTechs[Sci_EnergyTechs.FocusedEnergy].Level / 30.0f);
            }
            // tally the plasma weapons
            for( i = 0; i < plasmaWeapons.Length; i++ )
            {
                value += WeaponStrength(plasmaWeapons[i], 1.0f + Owner.SciPlasmaTechs[Sci_PlasmaTechs.MagneticContainment].Level / 30.0f
                                                               + Owner.SciPlasmaTechs[Sci_PlasmaTechs.PrecisionAccelarators].Level / 30.0f
                                                               + Owner.SciPlasmaTechs[Sci_PlasmaTechs.SuperChargedHeaters].Level / 30.0f);
            }
            // tally the antimatter weapons
            for( i = 0; i < antimatterWeapons.Length; i++ )
            {
                value += WeaponStrength(antimatterWeapons[i], 1.0f + Owner.SciAntimatterTechs[Sci_AntimatterTechs.AntimatterPenetration].Level / 30.0f
                                                                   + Owner.SciAntimatterTechs[Sci_AntimatterTechs.AntimatterStabilizor].Level / 30.0f
                                                                   + Owner.SciAntimatterTechs[Sci_AntimatterTechs.ContainmentFieldEffeciency].Level / 30.0f);
            }
            // tally the missile weapons
            for (i = 0; i < missileWeapons.Length; i++)
            {
                value += WeaponStrength(missileWeapons[i], 1.0f + Owner.SciMissileTechs[Sci_MissileTechs.BiomechanicalGuidance].Level / 30.0f
                                                                + Owner.SciMissileTechs[Sci_MissileTechs.HighPressureCombustion].Level / 30.0f
                                                                + Owner.SciMissileTechs[Sci_MissileTechs.ShapedCharges].Level / 30.0f);
            }
            // tally the planetary weapons
            for( i = 0; i < planetaryWeapons.Length; i++ )
            {
                // Planetary weapons get their bonus from a single tech, SuperCooledCoils.
                value += WeaponStrength(planetaryWeapons[i],   1.0f + Owner.SciPlanetaryTechs[Sci_PlanetaryTechs.SuperCooledCoils].Level / 30.0f );
            }

            // tally the hull fighters
            value += BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.FighterBays]);
            // Fighter and bomber bays add their base strength with no tech bonus and no hull
            // damage multiplier.
            value += BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.BomberBays]);

            // The cast binds to value before the division, so 1234.9 becomes 1234 and then 123 by
            // integer division.
            attackPower = (int)value / 10;
            value = 0.0f;

            // tally the shields
            for( i = 0; i < shields.Length; i++ )
            {
                // Each shield's bonus uses the shield tech at the same index i, at level divided
                // by 12, times the hull's shield multiplier.
                value += BaseEquipmentStrength(shields[i]) * (1.0f + Owner.SciShieldTechs[i].Level / 12.0f) * hullClassInfo.Shields;
            }
            // tally the armour
            value += BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.ReactiveArmor]) * hullClassInfo.Armor;
            // tally combat drives
            value += BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.CombatDrive]);
            // tally the hull size
            value += BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.HullSize]) / 2.0f;

            // Hull size contributes half its base strength here; DefensivePowerLostFromDamage
            // relies on that share, which after the division by 10 is base strength / 20.
            defensivePower = (int)value / 10;
            value = 0.0f;

            // tally the electronics (except the two scanners)
            for (i = 0; i < electronics.Length; i++)
            {
                // The deep space and communications scanners are left out of electronic power, so
                // installing them changes slots and cost but not this figure.
                if (i != (int)Sci_Electronics.DeepSpaceScanner && i != (int)Sci_Electronics.CommunicationsScanner)
                    value += BaseEquipmentStrength(electronics[i]) * hullClassInfo.Electronics;
            }

            // The electronics total is divided by 10 like the other two powers.
            electronicPower = (int)value / 10;

            return;
        }

        /// <summary>
        /// Returns the share of the hull-size part of defence lost to damage: with basePower 50 and
        /// 300 of 400 hitpoints left, 50 − (int)(0.75 × 50) = 50 − 37 = 13.
        /// </summary>
        public int DefensivePowerLostFromDamage(int currentHitpoints)
        {
            int basePower = (int)(BaseEquipmentStrength(hullEquipment[Sci_HullEquipment.HullSize]) / 20.0f);
            return basePower - (int)((currentHitpoints / (float)HullStrength) * basePower);
        }

        /// <summary>
        /// Weapon strength is the base strength times the family tech bonus times the hull damage
        /// multiplier.
        /// </summary>
        private float WeaponStrength( Equipment equipment, float otherBonuses )
        {
            // We need to calculate the effectiveness for the weapon, using the number of installed weapons
            // and the science level of the installed weapon type
            return BaseEquipmentStrength(equipment) * otherBonuses * hullClassInfo.Damage;
        }

        /// <summary>
        /// Installed count × mineral cost × (1 + science level / 12), truncated; 4 items at cost 10
        /// and level 6 give 4 × 10 × 1.5 = 60, and no items give 0.
        /// </summary>
        private int BaseEquipmentStrength(Equipment equipment)
        {
            return (int)(equipment.NumberOfItemsInstalled * equipment.SciData.MineralCost * (1.0f + equipment.Science.Level / 12.0f));
        }

        /// <summary>
        /// Capacity is the hull-size effectiveness times the number of hull-size items installed,
        /// truncated to an int.
        /// </summary>
        public int HullSize
        {
            get 
            { 
                // With effectiveness 7.5 and 3 hull-size items the result is (int)22.5 = 22.
                return (int)(Owner.SciHullEquip[Sci_HullEquipment.HullSize].Effect.Effectiveness * hullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled);
            }
        }

        // Calculates the free space
        public void CalculateFreeSpace()
        {
            // Every installed item except hull-size items takes one unit of space, whatever its
            // type; a hull of size 30 with 5 weapons and 3 shields has 22 left.
            int size = HullSize;
            int totalSpace = 0;

            int index;
            foreach (IEquipArea dArea in allEquipmentAreas)
            {
                for (index = 0; index < dArea.Length; index++)
                {
                    // The hull-size entry is recognised by comparing its science data with the
                    // owner's hull-size data, so it adds capacity without using up space.
                    if (dArea[index].SciData != Owner.SciHullEquip[Sci_HullEquipment.HullSize].Data)
                    {
                        totalSpace += dArea[index].NumberOfItemsInstalled;
                    }
                }
            }
            freeSpace = size - totalSpace;
            // The slot counters are refreshed whenever free space is, including on every read of
            // FreeSpace.
            CalculateFreeElectronicSpace();
            CalculateFreeEquipmentSpace();
            CalculateFreeWeaponSpace();
            return;
        }

        /// <summary>
        /// Every electronics type with any item installed uses one electronic slot, the two
        /// scanners included.
        /// </summary>
        public void CalculateFreeElectronicSpace()
        {
            freeElectronicSlots = HullClassInfo.ElectronicSlots;
            for (int i = 0; i < Electronics.Length; i++)
            {
                if (Electronics[i].NumberOfItemsInstalled > 0)
                    freeElectronicSlots--;
            }
        }

        public void CalculateFreeEquipmentSpace()
        {
            freeEquipmentSlots = HullClassInfo.EquipmentSlots;
            // The loop starts at index 2, so the first two hull equipment entries never use an
            // equipment slot.
            for (int i = 2; i < HullEquipment.Length; i++)
            {
                if (HullEquipment[i].NumberOfItemsInstalled > 0)
                    freeEquipmentSlots--;
            }
            // Shields draw on the same equipment slot allowance as hull equipment.
            for (int i = 0; i < Shields.Length; i++)
            {
                if (Shields[i].NumberOfItemsInstalled > 0)
                    freeEquipmentSlots--;
            }
        }

        /// <summary>
        /// Weapon slots come in four sizes, each counted against its own hull allowance.
        /// </summary>
        public void CalculateFreeWeaponSpace()
        {
            CalculateFreePointDefenceSpace();
            CalculateFreeSmallSpace();
            CalculateFreeMediumSpace();
            CalculateFreeLargeSpace();
        }

        /// <summary>
        /// Each autocannon type with any item installed uses one point-defence slot.
        /// </summary>
        public void CalculateFreePointDefenceSpace()
        {
            freePointDefenceSlots = HullClassInfo.PointDefenseSlots;
            if (energyWeapons[(int)Sci_EnergyWeapons.ParticleAutocannon].NumberOfItemsInstalled > 0)
                freePointDefenceSlots--;
            if (plasmaWeapons[(int)Sci_PlasmaWeapons.PlasmaAutocannon].NumberOfItemsInstalled > 0)
                freePointDefenceSlots--;
            if (antimatterWeapons[(int)Sci_AntimatterWeapons.AntimatterAutocannon].NumberOfItemsInstalled > 0)
                freePointDefenceSlots--;
        }

        /// <summary>
        /// Blasters and the two rocket types each use a small slot when any item of that type is
        /// installed.
        /// </summary>
        public void CalculateFreeSmallSpace()
        {
            freeSmallSlots = HullClassInfo.SmallSlots;
            if (energyWeapons[(int)Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled > 0)
                freeSmallSlots--;
            if (plasmaWeapons[(int)Sci_PlasmaWeapons.PlasmaBlaster].NumberOfItemsInstalled > 0)
                freeSmallSlots--;
            if (antimatterWeapons[(int)Sci_AntimatterWeapons.AnitmatterBlaster].NumberOfItemsInstalled > 0)
                freeSmallSlots--;
            if (MissileWeapons[(int)Sci_MissileWeapons.SharkRocket].NumberOfItemsInstalled > 0)
                freeSmallSlots--;
            if (missileWeapons[(int)Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled > 0)
                freeSmallSlots--;
        }


        /// <summary>
        /// Beams, heavy missiles, particle beams and mass drivers each use one medium slot.
        /// </summary>
        public void CalculateFreeMediumSpace()
        {
            freeMediumSlots = HullClassInfo.MediumSlots;
            if (energyWeapons[(int)Sci_EnergyWeapons.PhotonBeam].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (plasmaWeapons[(int)Sci_PlasmaWeapons.PlasmaBeam].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (antimatterWeapons[(int)Sci_AntimatterWeapons.AntimatterBeam].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (missileWeapons[(int)Sci_MissileWeapons.HavocHeavyMissile].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (missileWeapons[(int)Sci_MissileWeapons.PenetratorHeavyMissile].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (planetaryWeapons[(int)Sci_PlanetaryWeapons.ParticleBeam].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
            if (planetaryWeapons[(int)Sci_PlanetaryWeapons.MassDrivers].NumberOfItemsInstalled > 0)
                freeMediumSlots--;
        }

        /// <summary>
        /// Cannons, torpedoes and the two heavier planetary weapons each use one large slot.
        /// </summary>
        public void CalculateFreeLargeSpace()
        {
            freeLargeSlots = HullClassInfo.LargeSlots;
            if (energyWeapons[(int)Sci_EnergyWeapons.IonCannon].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (plasmaWeapons[(int)Sci_PlasmaWeapons.FusionCannon].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (antimatterWeapons[3].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (missileWeapons[(int)Sci_MissileWeapons.EliminatorTorpedo].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (missileWeapons[(int)Sci_MissileWeapons.DevastatorTorpedo].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (planetaryWeapons[(int)Sci_PlanetaryWeapons.ElectroMagneticRay].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
            if (planetaryWeapons[(int)Sci_PlanetaryWeapons.UltraBeam].NumberOfItemsInstalled > 0)
                freeLargeSlots--;
        }
        #endregion

        #region Acessors
        /// <summary>
        /// Sum of the three cached powers as of the last recomputation.
        /// </summary>
        public int DesignStrenght
        {
            get 
            { 
                return attackPower + defensivePower + electronicPower; 
            }
        }

        public int Attackpower
        {
            get { return attackPower; }
        }

        public int DefensivePower
        {
            get { return defensivePower; }
        }

        public int ElectronicWarfarePower
        {
            get { return electronicPower; }
        }

        /// <summary>
        /// Installed count × the item's effectiveness × the hull electronics multiplier, truncated.
        /// </summary>
        public int ElectronicEffect(Sci_Electronics item)
        {
            return (int)(electronics[item].NumberOfItemsInstalled * Owner.SciElectronics[item].Effect.Effectiveness * hullClassInfo.Electronics);
        }

        // Gets how powerful the given weapon is
        public int Damage( Sci_EnergyWeapons weapon )
        {
            // Each family's Damage scales by one tech's effectiveness, unlike CalculateStrength,
            // which adds three tech levels; the result is truncated.
            return (int)(energyWeapons[(int)weapon].NumberOfItemsInstalled * Owner.SciEnergyWeapons[weapon].Effect.Damage * Owner.SciEngergyTechs[Sci_EnergyTechs.EnchancedPowerCoils].Effect.Effectiveness * hullClassInfo.Damage);
        }

        public int Damage( Sci_PlasmaWeapons weapon )
        {
            return (int)(plasmaWeapons[(int)weapon].NumberOfItemsInstalled * Owner.SciPlasmaWeapons[weapon].Effect.Damage * Owner.SciPlasmaTechs[Sci_PlasmaTechs.MagneticContainment].Effect.Effectiveness * hullClassInfo.Damage);
        }

        public int Damage( Sci_AntimatterWeapons weapon )
        {
            return (int)(antimatterWeapons[(int)weapon].NumberOfItemsInstalled * Owner.SciAntimatterWeapons[weapon].Effect.Damage * Owner.SciAntimatterTechs[Sci_AntimatterTechs.ContainmentFieldEffeciency].Effect.Effectiveness * hullClassInfo.Damage);
        }

        public int Damage( Sci_MissileWeapons weapon )
        {
            return (int)(missileWeapons[weapon].NumberOfItemsInstalled * Owner.SciMissileWeapons[weapon].Effect.Damage * Owner.SciMissileTechs[Sci_MissileTechs.ShapedCharges].Effect.Effectiveness * hullClassInfo.Damage);
        }

        /// <summary>
        /// Builds a new list each call, holding only weapon types with items installed, ordered
        /// missiles, energy, antimatter, plasma; planetary weapons come from GetPlanetaryWeapons
        /// instead.
        /// </summary>
        public List<ShipWeapon> GetWeapons()
        {
            List<ShipWeapon> WeaponList = new List<ShipWeapon>();

            for( int i = 0; i < missileWeapons.Length; i++ )
            {
                if( missileWeapons[i].NumberOfItemsInstalled > 0 )
                    WeaponList.Add( new ShipWeapon( Owner.SciMissileWeapons[i], missileWeapons[i].NumberOfItemsInstalled ) );
            }
            // Check energy weapons
            for( int i = 0; i < energyWeapons.Length; i++ )
            {
                if( energyWeapons[i].NumberOfItemsInstalled > 0 )
                    WeaponList.Add( new ShipWeapon( Owner.SciEnergyWeapons[i], energyWeapons[i].NumberOfItemsInstalled ) );
            }
            //Check antimatterWeapons
            for( int i = 0; i < antimatterWeapons.Length; i++ )
            {
                if( antimatterWeapons[i].NumberOfItemsInstalled > 0 )
                    WeaponList.Add( new ShipWeapon( Owner.SciAntimatterWeapons[i], antimatterWeapons[i].NumberOfItemsInstalled ) );
            }
            //Check plasmaWeapons
            for( int i = 0; i < plasmaWeapons.Length; i++ )
            {
                if( plasmaWeapons[i].NumberOfItemsInstalled > 0 )
                    WeaponList.Add( new ShipWeapon( Owner.SciPlasmaWeapons[i], plasmaWeapons[i].NumberOfItemsInstalled ) );
            }

            return WeaponList;
        }

        public List<ShipElectronic> GetElectronics()
        {
            List<ShipElectronic> electronicList = new List<ShipElectronic>();
            for( int i = 0; i < electronics.Length; i++ )
            {
                if( electronics[i].NumberOfItemsInstalled > 0 )
                    electronicList.Add( new ShipElectronic( Owner.SciElectronics[i], electronics[i].NumberOfItemsInstalled ) );
            }
            return electronicList;
        }

        public List<ShipShield> GetShields()
        {
            List<ShipShield> shieldList = new List<ShipShield>();
            for( int i = 0; i < shields.Length; i++ )
            {
                if( shields[i].NumberOfItemsInstalled > 0 )
                    shieldList.Add( new ShipShield( Owner.SciShields[i], shields[i].NumberOfItemsInstalled, (Sci_Shields)i ) );
            }

            return shieldList;
        }

        public List<ShipPlanetaryWeapon> GetPlanetaryWeapons()
        {
            List<ShipPlanetaryWeapon> weaponList = new List<ShipPlanetaryWeapon>();
            for( int i = 0; i < planetaryWeapons.Length; i++ )
            {
                if( planetaryWeapons[i].NumberOfItemsInstalled > 0 )
                    weaponList.Add( new ShipPlanetaryWeapon( Owner.SciPlanetaryWeapons[i], planetaryWeapons[i].NumberOfItemsInstalled ) );
            }
            return weaponList;
        }

        public int ShieldStrength( Sci_Shields shield )
        {
            // Installed count × the shield's strength effect × the hull shield multiplier,
            // truncated.
            return (int)(shields[shield].NumberOfItemsInstalled * Owner.SciShields[shield].Effect.ShieldStrength * hullClassInfo.Shields);
        }

        public float ShieldStrength()
        {
            float shieldStrength = 0.0f;
            // Walks every defined Sci_Shields value and sums without truncating, unlike the
            // per-shield overload.
            foreach (Sci_Shields shield in Enum.GetValues(typeof(Sci_Shields)))
            {
                shieldStrength += shields[shield].NumberOfItemsInstalled * Owner.SciShields[shield].Effect.ShieldStrength * hullClassInfo.Shields;
            }
            return shieldStrength;
        }

        /// <summary>
        /// Computed on every read from the cached engineType and the owner's current tech, race
        /// bonus and hull speed.
        /// </summary>
        public float Speed
        {
            get
            {
                // If there is no engine, speed is 0
                if (engineType == NoEngine)
                {
                    return 0;
                }

                float engineBonus = 1.0f;
                if (Owner.RaceDescription.RaceBonuses[RaceSpecials.MasterEngineMakers] != null)
                {
                    // MasterEngineMakers Data1 is a percentage for speed: 20 gives 1.2, so engine
                    // speed 5 on a hull with speed 1.0 gives 6 before the fuel catalyst tech.
                    engineBonus = 1.0f + (Owner.RaceDescription.RaceBonuses[RaceSpecials.MasterEngineMakers].Data1) / 100.0f;
                }

                float speed = Owner.SciEngines[engineType].Effect.Speed * hullClassInfo.Speed * engineBonus;
                return speed * Owner.SciEngineTechs[Sci_EngineTechs.SyntheticFuelCatalysts].Effect.Effectiveness;
            }
        }

        public float CombatSpeed
        {
            get
            {
                // Combat speed is the hull base raised by the combat drive's effectiveness: base 4
                // with effectiveness 0.5 gives 4 + 2 = 6.
                return hullClassInfo.CombatSpeed + hullClassInfo.CombatSpeed * ((EquipmentGeneric)hullEquipment[Sci_HullEquipment.CombatDrive]).Effectiveness;
            }
        }

        public float Range
        {
            // Engine tech and the government fuel-range modifier are applied on read, so changes
            // to them show up without a recomputation.
            get { return baseRange * Owner.SciEngineTechs[Sci_EngineTechs.HighPressureStorage].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.FuelRanges); }
        }

        public int DeepSpaceScannerRange
        {
            // Installed count × effectiveness × hull electronics multiplier × the scientist leader
            // bonus, truncated; 0 when no scanner is installed.
            get { return (int)(electronics[Sci_Electronics.DeepSpaceScanner].NumberOfItemsInstalled * 
                Owner.SciElectronics[Sci_Electronics.DeepSpaceScanner].Effect.Effectiveness * hullClassInfo.Electronics *
                Owner.Administration.LeaderBonus(LeaderPositions.Scienctist)); }
        }

        public int CommunicationsScannerRange
        {
            get { return (int)(electronics[Sci_Electronics.CommunicationsScanner].NumberOfItemsInstalled *
                Owner.SciElectronics[Sci_Electronics.CommunicationsScanner].Effect.Effectiveness * hullClassInfo.Electronics *
                Owner.Administration.LeaderBonus(LeaderPositions.Scienctist)); }
        }

        public int BuildCost
        {
            // The raw mineral cost scaled by the government ship build cost modifier and
            // truncated.
            get { return (int)(buildCost * Owner.Government.GovernmentModifier(GovernmentModifiers.ShipBuilCost)); }
        }

        public int FreeSpace
        {
            get
            {
                // Unlike the other getters, this one recomputes space and all slot counters before
                // returning.
                this.CalculateFreeSpace();
                return freeSpace;
            }
        }

        public bool HasShipToShipWeapons
        {
            get
            {
                return hasShipToShipWeapons;
            }
        }

        public bool HasPlanetaryWeapons
        {
            get
            {
                return hasPlanetaryWeapons;
            }
        }

        public int FreeElectronicSlots
        {
            get { return freeElectronicSlots; }
        }

        public int FreeEquipmentSlots
        {
            get { return freeEquipmentSlots; }
        }

        /// <summary>
        /// Sum of the four weapon slot counters as of the last recomputation.
        /// </summary>
        public int FreeWeaponSlots
        {
            get { return freePointDefenceSlots + freeSmallSlots + freeMediumSlots + freeLargeSlots; }
        }

        public int FreePointDefenceSlots
        {
            get { return freePointDefenceSlots; }
        }

        public int FreeSmallSlots
        {
            get { return freeSmallSlots; }
        }

        public int FreeMediumSlots
        {
            get { return freeMediumSlots; }
        }

        public int FreeLargeSlots
        {
            get { return freeLargeSlots; }
        }

        public int BuildTime
        {
            get
            {
                // Half the raw build cost by integer division, so 91 gives 45; the government cost
                // modifier does not affect it.
                return buildCost / 2;
            }
        }

        private int BaseUpkeep
        {
            get
            {
                if (hasUpkeep)
                {
                    // Raw cost × (1 − admiral bonus, floored at 0) × the government upkeep
                    // modifier; cost 200 with bonus 0.25 and modifier 1.0 gives 150.
                    return (int)(buildCost * Math.Max(0, 1.0f - Owner.Administration.LeaderBonusFlat(LeaderPositions.Admiral))
                        * Owner.Government.GovernmentModifier(GovernmentModifiers.ShipUpkeep));
                }
                return 0;
            }
        }

        public int FoodUpkeep
        {
            // Food upkeep is BaseUpkeep times FoodDistribution divided by 100, truncated.
            get { return (int)(BaseUpkeep * Owner.FoodDistribution * 0.01f); }
        }

        public int CreditsUpkeep
        {
            // Credits are one hundredth of BaseUpkeep, truncated, so 150 gives 1.
            get { return (int)(BaseUpkeep * 0.01f); }
        }

        public int PopulationCost
        {
            // Each colonization module costs 10 population.
            get { return hullEquipment[Sci_HullEquipment.ColonizationModule].NumberOfItemsInstalled * 10; }
        }

        public Player Owner
        {
            // Looked up on every access rather than cached, so it follows whatever player sits at
            // ownerID in the global table.
            get { return modInitiate.players[ownerID]; }
        }

        public int OwnerID
        {
            get { return ownerID; }
        }

        public int HullStrength
        {
            get
            {
                // 100 per hull-size item plus armour count × armour effectiveness × the hull
                // armour multiplier, truncated.
                return (int)(hullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled * 100 + hullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled * Owner.SciHullEquip[Sci_HullEquipment.ReactiveArmor].Effect.Effectiveness * hullClassInfo.Armor);
            }
        }

        public HullClassInfo HullClassInfo
        {
            get { return hullClassInfo; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Returns the first engine with items installed; any later engines that are also installed
        /// are ignored by Speed and range.
        /// </summary>
        private Sci_Engines FindEngineType()
        {
            for (int i = 0; i < engines.EndIndex; i++)
            {
                if (Engines[i].NumberOfItemsInstalled > 0)
                    return (Sci_Engines)i;
            }
            return NoEngine;
        }
        #endregion

        #region Public old methods
        /// <summary>
        /// Charges any cost increase plus a quarter of the new raw cost, per ship on the old
        /// design: old 100 and new 160 give 60 + 40 = 100 per ship.
        /// </summary>
        public int UpgradeCost(HullDesign oldDesign)
        {
            int cost = oldDesign.buildCost;
            int newCost = this.buildCost;

            int diffCost = newCost - cost;
            // A cheaper new design still pays the 25% charge, because only the difference is
            // clamped to 0.
            if (diffCost < 0)
                diffCost = 0;

            int upgradeCost = (int)(diffCost + 0.25f * newCost);

            // With no ships on the old design the upgrade costs 0.
            upgradeCost *= oldDesign.ShipsWithThisDesign();
            return upgradeCost;
        }

        /// <summary>
        /// Clones through a save round trip, so the copy gets its own areas and designer state with
        /// the same name, index and owner.
        /// </summary>
        public HullDesign Clone()
        {
            LoadSave.DataElements.HullDesignData hldDesign = StoreHullDesign();

            HullDesign newDesign = new HullDesign(this.Owner, hldDesign);
            return newDesign;
        }

        public bool inUse()
        {
            return ShipsWithThisDesign() > 0;
        }

        /// <summary>
        /// Walks every ship in every fleet of the owner on each call and counts those holding this
        /// exact instance.
        /// </summary>
        public int ShipsWithThisDesign()
        {
            int count = 0;
            foreach (Fleet aFleet in Owner.OwnedFleets.Values)
            {
                foreach (Ship aShip in aFleet)
                {
                    // HullDesign declares no == operator, so this compares references, and a clone
                    // with identical equipment does not match.
                    if (this == aShip.HullDesign)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Copies the installed items area by area, then raises designChanged with the design that
        /// was passed in.
        /// </summary>
        public void SetupFromCopy(HullDesign design)
        {
            hullEquipment.GetInstalledItems(design.hullEquipment);
            engines.GetInstalledItems(design.engines);
            electronics.GetInstalledItems(design.electronics);
            shields.GetInstalledItems(design.shields);
            energyWeapons.GetInstalledItems(design.energyWeapons);
            plasmaWeapons.GetInstalledItems(design.plasmaWeapons);
            antimatterWeapons.GetInstalledItems(design.antimatterWeapons);
            missileWeapons.GetInstalledItems(design.missileWeapons);
            planetaryWeapons.GetInstalledItems(design.planetaryWeapons);

            GameEventsManager.Instance.RaiseEvent(GameEvents.hullDesign_designChanged, design);
        }

        /// <summary>
        /// Compares the installed count of the entry at weaponIndex in the chosen area against
        /// amount; an unlisted area returns false.
        /// </summary>
        public bool HasEquipment(Sci_Areas sciArea, int weaponIndex, uint amount)
        {
            switch (sciArea)
            {
                case Sci_Areas.AntimatterWeapons:
                    return AntimatterWeapons[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.Electronics:
                    return Electronics[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.EnergyWeapons:
                    return EnergyWeapons[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.Engines:
                    return Engines[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.HullEquipment:
                    return HullEquipment[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.MissileWeapons:
                    return MissileWeapons[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.PlanetaryWeapons:
                    return PlanetaryWeapons[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.PlasmaWeapons:
                    return PlasmaWeapons[weaponIndex].NumberOfItemsInstalled >= amount;
                case Sci_Areas.Shields:
                    return Shields[weaponIndex].NumberOfItemsInstalled >= amount;
                default:
                    return false;
            }
        }

        public int GetMaxArmies()
        {
            // Marine modules × their effectiveness, truncated.
            return (int)(hullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled * Owner.SciHullEquip[Sci_HullEquipment.MarineAssaultModule].Effect.Effectiveness);
        }

        /// <summary>
        /// Approval is decided entirely by the hull designer.
        /// </summary>
        public HullDesigner.HullDesigner.ApproveAnswer ApproveDesign()
        {
            return hullDesigner.DesignApproved();
        }
#endregion

        #region New loading and saveing

        /// <summary>
        /// Loads the Hull Desdign from saved data
        /// </summary>
        /// <param name="player"></param>
        /// <param name="data"></param>
        public HullDesign(Player player, LoadSave.DataElements.HullDesignData data)
        {
            // Builds a design from saved data for the given player; unlike the other constructor,
            // the derived figures are computed before it returns.
            HullClass = (HullClasses)data.HullClass;
            RenderOptions = (RenderOptions)data.RenderOption;
            HasUpkeep = data.HasUpkeep;
            hullClassInfo = modInitiate.Hullclasses[HullClass];
            // The owner comes from the player argument, not from the data, which holds no owner.
            ownerID = player.Index;
            index = data.index;

            Name = data.Name;
            Touched = data.Touched;

            // The designer is rebuilt from its own saved data.
            this.hullDesigner = new HullDesigner.HullDesigner(this, data.hullDesignerData);

            RenderOptions = (RenderOptions)data.RenderOption;

            // Each area is filled from its saved data and linked to the player's science table for
            // that family.
            hullEquipment = new EquipArea<EquipmentGeneric, Sci_HullEquipment, HullEquipIndexer>(data.HullEquipment, Owner.SciHullEquip, this);
            engines = new EquipArea<EquipmentEngine, Sci_Engines, EngineIndexer>(data.Engines, Owner.SciEngines, this);
            electronics = new EquipArea<EquipmentEW, Sci_Electronics, ElectronicsIndexer>(data.Electronics, Owner.SciElectronics, this);
            shields = new EquipArea<EquipmentShield, Sci_Shields, ShieldsIndexer>(data.Shields, Owner.SciShields, this);
            energyWeapons = new EquipArea<EquipmentWeapon, Sci_EnergyWeapons, EnergyWeaponsIndexer>(data.EnergyWeapons, Owner.SciEnergyWeapons, this);
            plasmaWeapons = new EquipArea<EquipmentWeapon, Sci_PlasmaWeapons, PlasmaWeaponsIndexer>(data.PlasmaWeapons, Owner.SciPlasmaWeapons, this);
            antimatterWeapons = new EquipArea<EquipmentWeapon, Sci_AntimatterWeapons, AntimatterWeaponsIndexer>(data.AntimatterWeapons, Owner.SciAntimatterWeapons, this);
            missileWeapons = new EquipArea<EquipmentWeapon, Sci_MissileWeapons, MissileWeaponsIndexer>(data.MissileWeapons, Owner.SciMissileWeapons, this);
            planetaryWeapons = new EquipArea<EquipmentPlanetaryWeapon, Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer>(data.PlanetaryWeapons, Owner.SciPlanetaryWeapons, this);

            // Subscribes to the areas after they are filled from the data, then recomputes
            // explicitly so the loaded design has current figures.
            SetupEquipment();

            engineType = FindEngineType();
            CalculateAllData();
        }

        /// <summary>
        /// Reapplies saved data to this existing instance, keeping its hull class, render option,
        /// index and owner.
        /// </summary>
        public void Restore(LoadSave.DataElements.HullDesignData data)
        {
            HasUpkeep = data.HasUpkeep;

            Name = data.Name;
            Touched = data.Touched;

            this.hullDesigner.Restore(data.hullDesignerData);

            // Each area restores its installed items in place, so the event subscriptions made at
            // construction stay attached.
            hullEquipment.Restore(data.HullEquipment);
            engines.Restore(data.Engines);
            electronics.Restore(data.Electronics);
            shields.Restore(data.Shields);
            energyWeapons.Restore(data.EnergyWeapons);
            plasmaWeapons.Restore(data.PlasmaWeapons);
            antimatterWeapons.Restore(data.AntimatterWeapons);
            missileWeapons.Restore(data.MissileWeapons);
            planetaryWeapons.Restore(data.PlanetaryWeapons);

            engineType = FindEngineType();
            // The explicit recomputation leaves the figures current whether or not the area
            // restores raised change events.
            CalculateAllData();
        }

        /// <summary>
        /// Does not store the owner ID
        /// </summary>
        /// <returns></returns>
        public LoadSave.DataElements.HullDesignData StoreHullDesign()
        {
            // The loading constructor takes the player separately, which is how Clone keeps the
            // same owner.
            LoadSave.DataElements.HullDesignData dataObject = new LoadSave.DataElements.HullDesignData();

            // The designer's state is saved together with the design so that both constructors and
            // Restore can rebuild it.
            dataObject.hullDesignerData = hullDesigner.storeHullDesigner();
            dataObject.HullClass = (int)HullClass;
            dataObject.Name = Name;
            dataObject.HasUpkeep = HasUpkeep;
            dataObject.Touched = Touched;
            dataObject.index = index;
            dataObject.RenderOption = (int)(RenderOptions);

            // Saves each area's installed items through the areas' public accessors; the loading
            // constructor and Restore read them back area by area.
            dataObject.HullEquipment = HullEquipment.StoreEquipArea();
            dataObject.Engines = Engines.StoreEquipArea();
            dataObject.Electronics = Electronics.StoreEquipArea();
            dataObject.Shields = Shields.StoreEquipArea();
            dataObject.EnergyWeapons = EnergyWeapons.StoreEquipArea();
            dataObject.PlasmaWeapons = PlasmaWeapons.StoreEquipArea();
            dataObject.AntimatterWeapons = AntimatterWeapons.StoreEquipArea();
            dataObject.MissileWeapons = MissileWeapons.StoreEquipArea();
            dataObject.PlanetaryWeapons = PlanetaryWeapons.StoreEquipArea();

            return dataObject;
        }

#endregion 
    }
}
