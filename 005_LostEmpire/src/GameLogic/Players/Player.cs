/*
 * Holds one empire's state and plays its turns. Economy figures are summed on demand over the
 * colonized systems and the ships of the owned fleets. TurnUpdate first reads the figures that
 * depend on the stocks, then changes the stocks and runs research, influence, leaders, ships in
 * transit, contacts and diplomacy. Sciences sit in twenty groups and also in one table by ID,
 * which area levels and research read. The global modInitiate.players table must exist before a
 * Player is built, because arrays here take its length. Saves go out through StorePlayer and come
 * back through the loading constructor or Restore, and InitializeAIAfterLoad sets the AI states
 * again.
 */
using System;
using System.Collections.Generic;
using LostEmpire.AI;
using LostEmpire.AI.Commands;
using LostEmpire.AI.StateMachine;
using LostEmpire.AI.StateMachine.States;
using LostEmpire.AI.Strategies;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.Stories;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// An empire of the game: a human or AI player, and the base of the minor races and the
    /// immortals. It holds the empire's sciences, stocks, designs, fleets, systems, leaders,
    /// diplomacy, government and AI state, and works out its economy from its systems and ships.
    /// </summary>
    class Player
    {
        #region constants
        /// <summary>
        /// Science levels an area needs for each area level.
        /// </summary>
        public const int LevelsPerAreaLevel = 5;
        /// <summary>
        /// Colonized systems an empire holds before each further system adds corruption.
        /// </summary>
        public const int SystemsWithoutCorruption = 5;
        /// <summary>
        /// Corruption added by each colonized system beyond SystemsWithoutCorruption.
        /// </summary>
        public const float CorruptionPerSystem = 0.01f;
        /// <summary>
        /// Corruption added by each unit of distance to the nearest capital (1% per 100 units).
        /// </summary>
        public const float CorruptionPerDistance = 0.0001f;
        /// <summary>
        /// Corruption never takes more than this share of a system's income.
        /// </summary>
        public const float MaxCorruption = 0.75f;
        /// <summary>
        /// Share of the gap between rations and morale that morale closes each turn.
        /// </summary>
        public const float MoraleAdjustment = 0.1f;
        #endregion

        #region fields
        /// <summary>
        /// Slot of this empire in modInitiate.players. It is also the position of this empire in
        /// other empires' standings and knows arrays, and the number passed to news, sciences,
        /// stories and AI states.
        /// </summary>
        private int index;
        private string name;
        /// <summary>
        /// Whether the empire is human, AI or dead. The new-leader roll in UpdateLeaders, the
        /// standings pass and the news test in KillPlayer only count Human and AI.
        /// </summary>
        private PlayerType active;
        private Race race;
        private RaceDescription raceDescription;
        private Difficulties difficulty;
        private PlayerColors color;
        /// <summary>
        /// Last fleet number handed out. The FleetIdCounter setter raises an event on every change,
        /// but loading writes this field directly and raises nothing.
        /// </summary>
        private int fleetIdCounter;

        /// <summary>
        /// Stocks carried from turn to turn. TurnUpdate adds the net production to them and puts a
        /// negative food stock back to 0.
        /// </summary>
        private int foodStock, mineralStock, creditsStock;
        /// <summary>
        /// Sliders, 1 by default, that scale food rations, mineral spending on improvements and
        /// credit spending on science.
        /// </summary>
        private float foodDistribution = 1f, mineralDistribution = 1f, creditDistribution = 1f;
        /// <summary>
        /// Starts at 1. Each turn TurnUpdate moves it toward the rations, or, while the empire
        /// starves, cuts it by MoraleAdjustment down to no less than 0.1.
        /// </summary>
        private float combatMorale = 1f;
        /// <summary>
        /// Points added to the next TurnUpdate's research and then cleared there, so a bonus counts
        /// for one turn only.
        /// </summary>
        private int scienceTurnBonus;

        /// <summary>
        /// Index of the capital in modInitiate.Stars, or -1 when the empire has none; Capital
        /// returns null for -1.
        /// </summary>
        public int capitalIndex = -1;
        /// <summary>
        /// Cache behind SecondCapital. Null means the next read searches the colonized systems
        /// again.
        /// </summary>
        private PlanetarySystem secondCapital;
        public Sci_Areas weaponFocus;

        /// <summary>
        /// Standing of this empire toward each player, filled by CalcultateStandings.
        /// </summary>
        protected int[] standings;
        /// <summary>
        /// Indexed by player slot. An entry turns true only through MeetPlayer or a load, and
        /// nothing in this class sets it back.
        /// </summary>
        private bool[] knows;
        /// <summary>
        /// Type names of the AI states read from a save. They are held until InitializeAIAfterLoad
        /// can turn them back into states.
        /// </summary>
        private string storedWarState, storedStrategicState;
        /// <summary>
        /// Knowledge base data from a save, applied a second time by InitializeAIAfterLoad.
        /// </summary>
        private KnowledgeBaseData storedKnowledgeBase;

        /// <summary>
        /// Owned fleets. Ship upkeep, fleet stepping and KillPlayer walk its values in dictionary
        /// order.
        /// </summary>
        private Dictionary<int, Fleet> ownedFleets = new Dictionary<int, Fleet>();
        private Dictionary<int, PlanetarySystem> ownedSystems = new Dictionary<int, PlanetarySystem>();
        /// <summary>
        /// Only these systems feed the economy sums, the corruption count, the choice of a new
        /// capital and the death test; owned but uncolonized systems add nothing.
        /// </summary>
        private Dictionary<int, PlanetarySystem> colonizedSystems = new Dictionary<int, PlanetarySystem>();
        /// <summary>
        /// UpdateLeaders compares its count with both leader limits before rolling for a new
        /// leader.
        /// </summary>
        private Dictionary<int, Leader> leaders = new Dictionary<int, Leader>();
        /// <summary>
        /// RestoreFields replaces this queue as a whole rather than clearing it.
        /// </summary>
        private Queue<ContactMessage> messages = new Queue<ContactMessage>();
        /// <summary>
        /// Ships built far from their fleet. UpdateItemsInTransit moves them until they join it,
        /// and KillPlayer clears the list.
        /// </summary>
        public List<BuildQueueItem> itemsInTransit = new List<BuildQueueItem>();
        public PlayerStories playerStories;
        private List<Command> commands = new List<Command>();
        private List<IScience> sciencesBeeingResearched = new List<IScience>();
        private BinaryHeap scienceToResearch = new BinaryHeap();

        private HullDesignContainer hullDesigns = new HullDesignContainer();
        private Administration administration;
        private Government government;
        private Diplomaci diplomacy;
        private KnownledgeBase knowledgeBase;
        private StateMachine strategicSM;
        private StateMachine warSM;
        private WinStrategy strategy;

        private SciGroup<Sci_Systems, SystemsIndexer, SciGeneric, EffectivenessGeneric> sciSystems;
        private SciGroup<Sci_Leaders, LeadersIndexer, SciGeneric, EffectivenessGeneric> sciLeaders;
        private SciGroup<Sci_PlanetaryDefense, PlanetaryDefenseIndexer, SciGeneric, EffectivenessGeneric> sciPlanetaryDefense;
        private SciGroup<Sci_HullEquipment, HullEquipIndexer, SciGenericEquip, EffectivenessEquipment> sciHullEquip;
        private SciGroup<Sci_HullTechs, HullTechsIndexer, SciGeneric, EffectivenessGeneric> sciHullTechs;
        private SciGroup<Sci_Engines, EngineIndexer, SciEngine, EffectivenessEngine> sciEngines;
        private SciGroup<Sci_EngineTechs, EngineTechsIndexer, SciGeneric, EffectivenessGeneric> sciEngineTechs;
        private SciGroup<Sci_Electronics, ElectronicsIndexer, SciElectronicWarface, EffectivenessElectronicWarfare> sciElectronics;
        private SciGroup<Sci_Shields, ShieldsIndexer, SciShield, EffectivenessShield> sciShields;
        private SciGroup<Sci_ShieldTechs, ShieldTechsIndexer, SciGeneric, EffectivenessGeneric> sciShieldTechs;
        private SciGroup<Sci_EnergyWeapons, EnergyWeaponsIndexer, SciWeapon, EffectivenessWeapon> sciEnergyWeapons;
        private SciGroup<Sci_EnergyTechs, EnergyTechsIndexer, SciGeneric, EffectivenessGeneric> sciEngergyTechs;
        private SciGroup<Sci_PlasmaWeapons, PlasmaWeaponsIndexer, SciWeapon, EffectivenessWeapon> sciPlasmaWeapons;
        private SciGroup<Sci_PlasmaTechs, PlasmaTechsIndexer, SciGeneric, EffectivenessGeneric> sciPlasmaTechs;
        private SciGroup<Sci_AntimatterWeapons, AntimatterWeaponsIndexer, SciWeapon, EffectivenessWeapon> sciAntimatterWeapons;
        private SciGroup<Sci_AntimatterTechs, AntimatterTechsIndexer, SciGeneric, EffectivenessGeneric> sciAntimatterTechs;
        private SciGroup<Sci_MissileWeapons, MissileWeaponsIndexer, SciWeapon, EffectivenessWeapon> sciMissileWeapons;
        private SciGroup<Sci_MissileTechs, MissileTechsIndexer, SciGeneric, EffectivenessGeneric> sciMissileTechs;
        private SciGroup<Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer, SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> sciPlanetaryWeapons;
        private SciGroup<Sci_PlanetaryTechs, PlanetaryTechsIndexer, SciGeneric, EffectivenessGeneric> sciPlanetaryTechs;

        /// <summary>
        /// The groups in the fixed order CreateSciences gives them.
        /// </summary>
        private List<ISciGroup> allSciGroups = new List<ISciGroup>();
        /// <summary>
        /// Every science of every group, keyed by its data ID. Area levels, availability and
        /// Research all read this table.
        /// </summary>
        private Dictionary<int, IScience> allSciences = new Dictionary<int, IScience>();
        #endregion

        #region construction
        /// <summary>
        /// A new empire with fresh sciences for the given race.
        /// </summary>
        public Player(int id, Sciences sciences, RaceDescription raceDescription)
        {
            this.index = id;
            this.raceDescription = raceDescription;
            this.race = raceDescription.race;
            this.name = raceDescription.Name;
            this.weaponFocus = Sci_Areas.EnergyWeapons;
            // With null data every science group is built fresh instead of from saved levels.
            CreateSciences(sciences, null);
            CreateParts();
            // A new empire takes its starting government from the race description; the loading
            // constructor uses the saved government instead.
            this.government = new Government(this, raceDescription.Government);
            this.diplomacy = new Diplomaci(this);
            this.knowledgeBase = new KnownledgeBase(this);
        }

        /// <summary>
        /// An empire loaded from its save data. It takes its slot in modInitiate.players at once,
        /// because its hull designs and ships look their owner up there.
        /// </summary>
        public Player(Sciences sciences, PlayerData data)
        {
            this.index = data.ID;
            this.race = (Race)data.Race;
            // The race description comes from the global table and not from the save; only the
            // race number is read from the save.
            this.raceDescription = modInitiate.RaceDesc[this.race];
            modInitiate.players[this.index] = this;
            CreateSciences(sciences, data);
            CreateParts();
            this.government = new Government(this, data.Government);
            this.diplomacy = new Diplomaci(data.Diplomacy, this);
            this.knowledgeBase = new KnownledgeBase(this);
            // Runs last because it restores into the knowledge base, the story container and the
            // hull design container built above.
            RestoreFields(data);
        }

        private void CreateSciences(Sciences sciences, PlayerData data)
        {
            // Each group is built either with this group's saved data or fresh from the shared
            // Sciences definitions; in both cases it is given this empire's index.
            bool load = data != null;
            sciSystems = load ? new SciGroup<Sci_Systems, SystemsIndexer, SciGeneric, EffectivenessGeneric>(sciences.Systems, data.SciSystems, index)
                : new SciGroup<Sci_Systems, SystemsIndexer, SciGeneric, EffectivenessGeneric>(sciences.Systems, index);
            sciLeaders = load ? new SciGroup<Sci_Leaders, LeadersIndexer, SciGeneric, EffectivenessGeneric>(sciences.Leaders, data.SciLeaders, index)
                : new SciGroup<Sci_Leaders, LeadersIndexer, SciGeneric, EffectivenessGeneric>(sciences.Leaders, index);
            sciPlanetaryDefense = load ? new SciGroup<Sci_PlanetaryDefense, PlanetaryDefenseIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlanetaryDefense, data.SciPlanetaryDefense, index)
                : new SciGroup<Sci_PlanetaryDefense, PlanetaryDefenseIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlanetaryDefense, index);
            sciHullEquip = load ? new SciGroup<Sci_HullEquipment, HullEquipIndexer, SciGenericEquip, EffectivenessEquipment>(sciences.HullEquipment, data.SciHullEquip, index)
                : new SciGroup<Sci_HullEquipment, HullEquipIndexer, SciGenericEquip, EffectivenessEquipment>(sciences.HullEquipment, index);
            sciHullTechs = load ? new SciGroup<Sci_HullTechs, HullTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.HullTechs, data.SciHullTechs, index)
                : new SciGroup<Sci_HullTechs, HullTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.HullTechs, index);
            sciEngines = load ? new SciGroup<Sci_Engines, EngineIndexer, SciEngine, EffectivenessEngine>(sciences.Engines, data.SciEngines, index)
                : new SciGroup<Sci_Engines, EngineIndexer, SciEngine, EffectivenessEngine>(sciences.Engines, index);
            sciEngineTechs = load ? new SciGroup<Sci_EngineTechs, EngineTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.EngineTechs, data.SciEngineTechs, index)
                : new SciGroup<Sci_EngineTechs, EngineTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.EngineTechs, index);
            sciElectronics = load ? new SciGroup<Sci_Electronics, ElectronicsIndexer, SciElectronicWarface, EffectivenessElectronicWarfare>(sciences.Electronics, data.SciElectronics, index)
                : new SciGroup<Sci_Electronics, ElectronicsIndexer, SciElectronicWarface, EffectivenessElectronicWarfare>(sciences.Electronics, index);
            sciShields = load ? new SciGroup<Sci_Shields, ShieldsIndexer, SciShield, EffectivenessShield>(sciences.Shields, data.SciShields, index)
                : new SciGroup<Sci_Shields, ShieldsIndexer, SciShield, EffectivenessShield>(sciences.Shields, index);
            sciShieldTechs = load ? new SciGroup<Sci_ShieldTechs, ShieldTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.ShieldTechs, data.SciShieldTechs, index)
                : new SciGroup<Sci_ShieldTechs, ShieldTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.ShieldTechs, index);
            sciEnergyWeapons = load ? new SciGroup<Sci_EnergyWeapons, EnergyWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.EnergyWeapons, data.SciEnergyWeapons, index)
                : new SciGroup<Sci_EnergyWeapons, EnergyWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.EnergyWeapons, index);
            sciEngergyTechs = load ? new SciGroup<Sci_EnergyTechs, EnergyTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.EnergyTechs, data.SciEngergyTechs, index)
                : new SciGroup<Sci_EnergyTechs, EnergyTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.EnergyTechs, index);
            sciPlasmaWeapons = load ? new SciGroup<Sci_PlasmaWeapons, PlasmaWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.PlasmaWeapons, data.SciPlasmaWeapons, index)
                : new SciGroup<Sci_PlasmaWeapons, PlasmaWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.PlasmaWeapons, index);
            sciPlasmaTechs = load ? new SciGroup<Sci_PlasmaTechs, PlasmaTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlasmaTechs, data.SciPlasmaTechs, index)
                : new SciGroup<Sci_PlasmaTechs, PlasmaTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlasmaTechs, index);
            sciAntimatterWeapons = load ? new SciGroup<Sci_AntimatterWeapons, AntimatterWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.AntimatterWeapons, data.SciAntimatterWeapons, index)
                : new SciGroup<Sci_AntimatterWeapons, AntimatterWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.AntimatterWeapons, index);
            sciAntimatterTechs = load ? new SciGroup<Sci_AntimatterTechs, AntimatterTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.AntimatterTechs, data.SciAntimatterTechs, index)
                : new SciGroup<Sci_AntimatterTechs, AntimatterTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.AntimatterTechs, index);
            sciMissileWeapons = load ? new SciGroup<Sci_MissileWeapons, MissileWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.MissileWeapons, data.SciMissileWeapons, index)
                : new SciGroup<Sci_MissileWeapons, MissileWeaponsIndexer, SciWeapon, EffectivenessWeapon>(sciences.MissileWeapons, index);
            sciMissileTechs = load ? new SciGroup<Sci_MissileTechs, MissileTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.MissleTechs, data.SciMissileTechs, index)
                : new SciGroup<Sci_MissileTechs, MissileTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.MissleTechs, index);
            sciPlanetaryWeapons = load ? new SciGroup<Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer, SciPlanetaryWeapons, EffectivenessPlanetaryWeapon>(sciences.PlanetaryWeapons, data.SciPlanetaryWeapons, index)
                : new SciGroup<Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer, SciPlanetaryWeapons, EffectivenessPlanetaryWeapon>(sciences.PlanetaryWeapons, index);
            sciPlanetaryTechs = load ? new SciGroup<Sci_PlanetaryTechs, PlanetaryTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlanetaryTechs, data.SciPlanetaryTechs, index)
                : new SciGroup<Sci_PlanetaryTechs, PlanetaryTechsIndexer, SciGeneric, EffectivenessGeneric>(sciences.PlanetaryTechs, index);

            // The order of this array is the order AllSciGroups yields.
            allSciGroups = new List<ISciGroup>(new ISciGroup[] {
                sciSystems, sciLeaders, sciPlanetaryDefense, sciHullEquip, sciHullTechs, sciEngines, sciEngineTechs,
                sciElectronics, sciShields, sciShieldTechs, sciEnergyWeapons, sciEngergyTechs, sciPlasmaWeapons, sciPlasmaTechs,
                sciAntimatterWeapons, sciAntimatterTechs, sciMissileWeapons, sciMissileTechs, sciPlanetaryWeapons, sciPlanetaryTechs });
            allSciences = new Dictionary<int, IScience>();
            foreach (ISciGroup group in allSciGroups)
            {
                // A later group that repeats an ID replaces the earlier entry, so a science stays
                // reachable here only while IDs differ across all groups.
                for (int i = 0; i < group.Length; i++)
                {
                    allSciences[group[i].Data.ID] = group[i];
                }
            }
        }

        private void CreateParts()
        {
            // Both arrays get one slot per entry of modInitiate.players, so that table must
            // already have its final length when the empire is built.
            this.standings = new int[modInitiate.players.Length];
            this.knows = new bool[modInitiate.players.Length];
            this.administration = new Administration(this);
            this.playerStories = new PlayerStories(index);
            this.strategicSM = new StateMachine(this);
            this.warSM = new StateMachine(this);
            this.strategy = new WinStrategy(index);
        }
        #endregion

        #region identity
        public int Index { get { return index; } }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PlayerType Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool IsMinorRace
        {
            // Decided by the runtime type: true for any instance of MinorRace.
            get { return this is MinorRace; }
        }

        public Race Race
        {
            get { return race; }
            set { race = value; }
        }

        public RaceDescription RaceDescription
        {
            get { return raceDescription; }
        }

        public Difficulties Difficulty
        {
            get { return difficulty; }
            set { difficulty = value; }
        }

        public PlayerColors Color
        {
            get { return color; }
            set { color = value; }
        }

        public int FleetIdCounter
        {
            get { return fleetIdCounter; }
            set
            {
                fleetIdCounter = value;
                // Fires on every set, even when the value is unchanged.
                GameEventsManager.Instance.RaiseEvent(GameEvents.player_fleetIDCounterChanged, this);
            }
        }

        public float MaxTollerableTemperature
        {
            // With a preferred temperature of 20 and a tolerance of 15 this gives 35, and
            // MinTollerableTemperature gives 5.
            get { return raceDescription.PreferredTemperature + raceDescription.TemperatureTolerance; }
        }

        public float MinTollerableTemperature
        {
            get { return raceDescription.PreferredTemperature - raceDescription.TemperatureTolerance; }
        }
        #endregion

        #region parts
        public Administration Administration { get { return administration; } }
        public Government Government { get { return government; } }
        public Diplomaci Diplomacy { get { return diplomacy; } }
        public KnownledgeBase KnowledgeBase { get { return knowledgeBase; } }
        public StateMachine StrategicSM { get { return strategicSM; } }
        public StateMachine WarSM { get { return warSM; } }
        public WinStrategy Strategy { get { return strategy; } }
        public HullDesignContainer HullDesigns { get { return hullDesigns; } }
        /// <summary>
        /// These return the live collections, not copies, so callers change the empire's state
        /// through them. The dictionaries are never replaced in this class.
        /// </summary>
        public Dictionary<int, Fleet> OwnedFleets { get { return ownedFleets; } }
        public Dictionary<int, PlanetarySystem> OwnedSystems { get { return ownedSystems; } }
        public Dictionary<int, PlanetarySystem> ColonizedSystems { get { return colonizedSystems; } }
        public Dictionary<int, Leader> Leaders { get { return leaders; } }
        /// <summary>
        /// RestoreFields replaces this queue, so a reference kept across a Restore points at the
        /// old one.
        /// </summary>
        public Queue<ContactMessage> Messages { get { return messages; } }
        public List<Command> Commands { get { return commands; } }
        public List<IScience> SciencesBeeingResearched { get { return sciencesBeeingResearched; } }
        public BinaryHeap ScienceToResearch { get { return scienceToResearch; } }

        public PlanetarySystem Capital
        {
            // There is no range check: any non-negative capitalIndex has to be a valid index into
            // modInitiate.Stars.
            get { return capitalIndex < 0 ? null : modInitiate.Stars[capitalIndex]; }
        }

        /// <summary>
        /// The system of type SecondCapital; after a load it is found again among the colonies.
        /// </summary>
        public PlanetarySystem SecondCapital
        {
            get
            {
                // A null result is not cached, so an empire without a second capital repeats the
                // search on every read.
                if (secondCapital == null)
                {
                    foreach (PlanetarySystem system in colonizedSystems.Values)
                    {
                        // There is no break, so with several such systems the last one met in
                        // dictionary order wins.
                        if (system.SystemType == SystemTypes.SecondCapital)
                            secondCapital = system;
                    }
                }
                return secondCapital;
            }
            // Setting null makes the next read search the colonies again.
            set { secondCapital = value; }
        }
        #endregion

        #region sciences
        public SciGroup<Sci_Systems, SystemsIndexer, SciGeneric, EffectivenessGeneric> SciSystems { get { return sciSystems; } }
        public SciGroup<Sci_Leaders, LeadersIndexer, SciGeneric, EffectivenessGeneric> SciLeaders { get { return sciLeaders; } }
        public SciGroup<Sci_PlanetaryDefense, PlanetaryDefenseIndexer, SciGeneric, EffectivenessGeneric> SciPlanetaryDefense { get { return sciPlanetaryDefense; } }
        public SciGroup<Sci_HullEquipment, HullEquipIndexer, SciGenericEquip, EffectivenessEquipment> SciHullEquip { get { return sciHullEquip; } }
        public SciGroup<Sci_HullTechs, HullTechsIndexer, SciGeneric, EffectivenessGeneric> SciHullTechs { get { return sciHullTechs; } }
        public SciGroup<Sci_Engines, EngineIndexer, SciEngine, EffectivenessEngine> SciEngines { get { return sciEngines; } }
        public SciGroup<Sci_EngineTechs, EngineTechsIndexer, SciGeneric, EffectivenessGeneric> SciEngineTechs { get { return sciEngineTechs; } }
        public SciGroup<Sci_Electronics, ElectronicsIndexer, SciElectronicWarface, EffectivenessElectronicWarfare> SciElectronics { get { return sciElectronics; } }
        public SciGroup<Sci_Shields, ShieldsIndexer, SciShield, EffectivenessShield> SciShields { get { return sciShields; } }
        public SciGroup<Sci_ShieldTechs, ShieldTechsIndexer, SciGeneric, EffectivenessGeneric> SciShieldTechs { get { return sciShieldTechs; } }
        public SciGroup<Sci_EnergyWeapons, EnergyWeaponsIndexer, SciWeapon, EffectivenessWeapon> SciEnergyWeapons { get { return sciEnergyWeapons; } }
        public SciGroup<Sci_EnergyTechs, EnergyTechsIndexer, SciGeneric, EffectivenessGeneric> SciEngergyTechs { get { return sciEngergyTechs; } }
        public SciGroup<Sci_PlasmaWeapons, PlasmaWeaponsIndexer, SciWeapon, EffectivenessWeapon> SciPlasmaWeapons { get { return sciPlasmaWeapons; } }
        public SciGroup<Sci_PlasmaTechs, PlasmaTechsIndexer, SciGeneric, EffectivenessGeneric> SciPlasmaTechs { get { return sciPlasmaTechs; } }
        public SciGroup<Sci_AntimatterWeapons, AntimatterWeaponsIndexer, SciWeapon, EffectivenessWeapon> SciAntimatterWeapons { get { return sciAntimatterWeapons; } }
        public SciGroup<Sci_AntimatterTechs, AntimatterTechsIndexer, SciGeneric, EffectivenessGeneric> SciAntimatterTechs { get { return sciAntimatterTechs; } }
        public SciGroup<Sci_MissileWeapons, MissileWeaponsIndexer, SciWeapon, EffectivenessWeapon> SciMissileWeapons { get { return sciMissileWeapons; } }
        public SciGroup<Sci_MissileTechs, MissileTechsIndexer, SciGeneric, EffectivenessGeneric> SciMissileTechs { get { return sciMissileTechs; } }
        public SciGroup<Sci_PlanetaryWeapons, PlanetaryWeaponsIndexer, SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> SciPlanetaryWeapons { get { return sciPlanetaryWeapons; } }
        public SciGroup<Sci_PlanetaryTechs, PlanetaryTechsIndexer, SciGeneric, EffectivenessGeneric> SciPlanetaryTechs { get { return sciPlanetaryTechs; } }

        /// <summary>
        /// The twenty science groups in a fixed order.
        /// </summary>
        public IEnumerable<ISciGroup> AllSciGroups { get { return allSciGroups; } }

        /// <summary>
        /// Every science of the empire by its ID.
        /// </summary>
        public Dictionary<int, IScience> AllSciences { get { return allSciences; } }

        public int ScienceTurnBonus
        {
            get { return scienceTurnBonus; }
            set { scienceTurnBonus = value; }
        }

        /// <summary>
        /// Science levels researched in an area (tech groups count with their equipment area).
        /// </summary>
        private int AreaLevels(Sci_Areas area)
        {
            // Example: three sciences of the area at levels 4, 5 and 3 sum to 12.
            int levels = 0;
            foreach (IScience science in allSciences.Values)
            {
                if (science.Data.ScienceArea == area)
                    levels += science.Level;
            }
            return levels;
        }

        /// <summary>
        /// The area level: one for every LevelsPerAreaLevel science levels researched in the area.
        /// A science can be researched once its AreaLevel is reached.
        /// </summary>
        public int GetAreaLevel(Sci_Areas area)
        {
            // Integer division, so 12 levels give area level 2 and 14 levels still give 2.
            return AreaLevels(area) / LevelsPerAreaLevel;
        }

        /// <summary>
        /// Progress from the current area level to the next, 0 to 1.
        /// </summary>
        public float GetAreaLevelProgress(Sci_Areas area)
        {
            // For 12 levels this is (12 % 5) / 5 = 0.4 of the way to area level 3.
            return (AreaLevels(area) % LevelsPerAreaLevel) / (float)LevelsPerAreaLevel;
        }

        public bool IsScienceAvailable(IScience science)
        {
            // A locked science is never available, whatever the area level.
            return !science.Locked && science.Data.AreaLevel <= GetAreaLevel(science.Data.ScienceArea);
        }

        /// <summary>
        /// The sciences of an area that are not locked and whose area level is reached.
        /// </summary>
        public List<IScience> GetAllUnlockedSciences(Sci_Areas area)
        {
            List<IScience> list = new List<IScience>();
            // Walks the whole ID table, so the list follows the dictionary's enumeration order.
            foreach (IScience science in allSciences.Values)
            {
                if (science.Data.ScienceArea == area && IsScienceAvailable(science))
                    list.Add(science);
            }
            return list;
        }

        /// <summary>
        /// Research points made this turn: the credits given to science, raised by the
        /// scientists (the turn bonus comes on top).
        /// </summary>
        public int TotalScienceOutput
        {
            // Example: 200 credits for science with a scientist bonus of 1.25 give 250 points; the
            // cast drops any fraction.
            get { return (int)(CreditsUsedForScience * administration.LeaderBonus(LeaderPositions.Scienctist)); }
        }
        #endregion

        #region stocks and distributions
        public int FoodStock { get { return foodStock; } set { foodStock = value; } }
        public int MineralStock { get { return mineralStock; } set { mineralStock = value; } }
        public int CreditsStock { get { return creditsStock; } set { creditsStock = value; } }

        /// <summary>
        /// Rations, 0.75 to 1.5: scales the food the population and the ships eat, and the
        /// morale it brings.
        /// </summary>
        public float FoodDistribution
        {
            get { return foodDistribution; }
            set
            {
                // Fires on every set, even with the same value; loading writes the field directly
                // and fires nothing.
                foodDistribution = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.player_foodDistributionChanged, this);
            }
        }

        /// <summary>
        /// Share, 0 to 2, of the net mineral production spent on system improvements; above 1 the
        /// stock pays for the rest.
        /// </summary>
        public float MineralDistribution
        {
            get { return mineralDistribution; }
            set
            {
                // Same event rule as FoodDistribution: every set fires, and a load does not.
                mineralDistribution = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.player_mineralDistibutionChanged, this);
            }
        }

        /// <summary>
        /// Share, 0 to 2, of the net credits spent on science; above 1 the stock pays for the rest.
        /// </summary>
        public float CreditDistribution
        {
            get { return creditDistribution; }
            set
            {
                // Same event rule as the other sliders.
                creditDistribution = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.player_creditDistributionChanged, this);
            }
        }

        public float CombatMorale
        {
            get { return combatMorale; }
        }
        #endregion

        #region economy
        /// <summary>
        /// Adds one figure over the colonized systems only. With no colonies the sum is 0.
        /// </summary>
        private int SumSystems(Func<PlanetarySystem, int> figure)
        {
            int sum = 0;
            foreach (PlanetarySystem system in colonizedSystems.Values)
                sum += figure(system);
            return sum;
        }

        /// <summary>
        /// Adds one figure over every ship of every owned fleet. Here it is only used for upkeep
        /// read from each ship's hull design, so every ship of one design costs the same.
        /// </summary>
        private int SumShips(Func<Ship, int> figure)
        {
            int sum = 0;
            foreach (Fleet fleet in ownedFleets.Values)
                foreach (Ship ship in fleet)
                    sum += figure(ship);
            return sum;
        }

        public int TradeIncome { get { return SumSystems(s => s.TradeIncome); } }

        public int FoodProduction { get { return SumSystems(s => s.FoodProduction); } }
        public int FoodIncome { get { return SumSystems(s => s.FoodIncome); } }
        public int FoodUsedForUpkeep { get { return SumShips(s => s.HullDesign.FoodUpkeep); } }
        public int FoodEatenNextTurn { get { return SumSystems(s => s.FoodEaten); } }
        public int FoodLostToCorruption { get { return SumSystems(s => s.FoodLostToCorruption); } }
        /// <summary>
        /// Example: upkeep 10, food eaten 90 and corruption 5 give 105 in expenses; with an income
        /// of 120, TotalFoodProduction is 15.
        /// </summary>
        public int FoodExpenses { get { return FoodUsedForUpkeep + FoodEatenNextTurn + FoodLostToCorruption; } }
        /// <summary>
        /// The food stock's change next turn.
        /// </summary>
        public int TotalFoodProduction { get { return FoodIncome - FoodExpenses; } }

        public int MineralProduction { get { return SumSystems(s => s.MineralProduction); } }
        public int MineralIncome { get { return SumSystems(s => s.MineralIncome); } }
        public int MineralsUsedForUpkeep { get { return SumSystems(s => s.MineralsUsedForUpkeep); } }
        public int MineralsLostToCorruption { get { return SumSystems(s => s.MineralsLostToCorruption); } }
        /// <summary>
        /// Minerals left after upkeep and corruption; improvements, ships and defenses are paid
        /// from it and the stock.
        /// </summary>
        public int TotalMineralProduction { get { return MineralIncome - MineralsUsedForUpkeep - MineralsLostToCorruption; } }

        /// <summary>
        /// Minerals the systems get for improvements next turn: MineralDistribution of the net
        /// production, no more than the stock can pay and the systems can use.
        /// </summary>
        public int MineralsUsedForImprovements
        {
            get
            {
                // A negative net production gives 0, so the stock pays for improvements only when
                // the net production is positive. Example: a net of 100 at distribution 1.5 wants
                // 150.
                int wanted = Math.Max(0, (int)(TotalMineralProduction * mineralDistribution));
                if (wanted == 0)
                    return 0;
                // A system that reports a negative usable amount counts as 0.
                int usable = SumSystems(s => Math.Max(0, s.MaxUseableMineralsForImprovements()));
                // Continuing the example: usable 120 and stock 20 cap it at min(150, 120, 20 +
                // 100) = 120. The outer Max keeps the result at 0 or more.
                return Math.Max(0, Math.Min(Math.Min(wanted, usable), mineralStock + TotalMineralProduction));
            }
        }

        /// <summary>
        /// Build cost of the ships the build queues start next turn.
        /// </summary>
        public int MineralsUsedForShipsNextTurn
        {
            get
            {
                // Only a queue head with no construction done counts, so a ship's build cost is
                // counted in the turn it starts and not while it is being built.
                return SumSystems(s => s.BuildQueue != null && s.BuildQueue.First != null && s.BuildQueue.First.ConstructionDone == 0
                    ? s.BuildQueue.First.HullDesign.BuildCost : 0);
            }
        }

        public int MineralsUsedForPlanetaryDefenseNextTurn
        {
            // A system without planetary defense adds nothing.
            get { return SumSystems(s => s.PlanetaryDefense != null ? s.PlanetaryDefense.MineralsNeededNextTurn() : 0); }
        }

        public int MineralExpenses
        {
            // New ships and defenses count here, but TurnUpdate only takes upkeep, corruption and
            // improvements out of the mineral stock.
            get { return MineralsUsedForUpkeep + MineralsLostToCorruption + MineralsUsedForImprovements + MineralsUsedForShipsNextTurn + MineralsUsedForPlanetaryDefenseNextTurn; }
        }

        public int CreditsProduction { get { return SumSystems(s => s.CreditsProduction); } }
        public int CreditsIncome { get { return SumSystems(s => s.CreditsIncome); } }
        public int CreditsUpkeepExpenses { get { return SumShips(s => s.HullDesign.CreditsUpkeep); } }
        public int CreditsLostToCorruption { get { return SumSystems(s => s.CreditsLostToCorruption); } }
        /// <summary>
        /// Credits left after upkeep and corruption; science is paid from it and the stock.
        /// </summary>
        public int TotalCreditsProduction { get { return CreditsIncome - CreditsUpkeepExpenses - CreditsLostToCorruption; } }

        /// <summary>
        /// Credits given to science next turn: CreditDistribution of the net credits, no more than
        /// the stock can pay.
        /// </summary>
        public int CreditsUsedForScience
        {
            get
            {
                // Negative net credits give 0 for science. Example: a net of 100 at distribution 2
                // wants 200, and a stock of 50 caps it at 50 + 100 = 150.
                int wanted = Math.Max(0, (int)(TotalCreditsProduction * creditDistribution));
                return Math.Max(0, Math.Min(wanted, creditsStock + TotalCreditsProduction));
            }
        }

        public int CreditsExpenses
        {
            get { return CreditsUpkeepExpenses + CreditsLostToCorruption + CreditsUsedForScience; }
        }

        /// <summary>
        /// Share of a system's income that reaches the empire: corruption grows with the number of
        /// colonized systems beyond SystemsWithoutCorruption and with the distance to the nearest
        /// capital, both scaled by the government. The capitals themselves lose nothing.
        /// </summary>
        public float CorruptionModInSystem(PlanetarySystem system)
        {
            PlanetarySystem capital = Capital;
            PlanetarySystem second = SecondCapital;
            // Both capitals keep their full income.
            if (system == capital || system == second)
                return 1f;
            float distance = 0;
            // Without a capital the distance part stays 0, even when a second capital exists.
            if (capital != null)
            {
                distance = (system.Position - capital.Position).Length();
                if (second != null)
                    distance = Math.Min(distance, (system.Position - second.Position).Length());
            }
            // Example with both government modifiers at 1: 15 colonized systems give (15 - 5) *
            // 0.01 = 0.1, and a distance of 500 adds 0.05, so 0.15 is lost and 0.85 is returned.
            float corruption = Math.Max(0, colonizedSystems.Count - SystemsWithoutCorruption) * CorruptionPerSystem * government.GovernmentModifier(GovernmentModifiers.CorruptionSystemCount)
                + distance * CorruptionPerDistance * government.GovernmentModifier(GovernmentModifiers.CorruptionDistance);
            // The clamp keeps the returned share between 0.25 and 1.
            return 1f - Math.Max(0f, Math.Min(MaxCorruption, corruption));
        }

        /// <summary>
        /// The chance each turn that an empire below its leaders' maximum gains one.
        /// </summary>
        public const float ChanceOfNewLeader = 0.16f;

        /// <summary>
        /// The chance that a new leader is a great one: the empire's leaders' skill in science
        /// (Personality) raises it.
        /// </summary>
        public float ChanceOfGreatLeader()
        {
            // Example: an effectiveness of 3 gives 0.15; from an effectiveness of 20 on the chance
            // is 1.
            return Math.Min(1f, 0.05f * sciLeaders[Sci_Leaders.Personality].Effect.Effectiveness);
        }
        #endregion

        #region fleets and systems
        public Fleet RandomOwnedFleet()
        {
            // Returns before Random.Next is called, which needs a positive count here.
            if (ownedFleets.Count == 0)
                return null;
            // Next(count) yields 0 to count - 1, and the loop counts down through the values to
            // that position in enumeration order.
            int pick = modInitiate.Random.Next(ownedFleets.Count);
            foreach (Fleet fleet in ownedFleets.Values)
            {
                if (pick-- == 0)
                    return fleet;
            }
            return null;
        }

        public PlanetarySystem RandomColonizedSystem()
        {
            if (colonizedSystems.Count == 0)
                return null;
            // Same pick as RandomOwnedFleet, over the colonized systems.
            int pick = modInitiate.Random.Next(colonizedSystems.Count);
            foreach (PlanetarySystem system in colonizedSystems.Values)
            {
                if (pick-- == 0)
                    return system;
            }
            return null;
        }

        /// <summary>
        /// Works on a copy of the collection in its enumeration order. A current item that is not
        /// in it, null included, gives the first item going forward and the last going back.
        /// </summary>
        private static T Step<T>(ICollection<T> items, T current, int direction) where T : class
        {
            if (items.Count == 0)
                return null;
            List<T> list = new List<T>(items);
            int at = list.IndexOf(current);
            if (at < 0)
                return direction > 0 ? list[0] : list[list.Count - 1];
            // Adding list.Count keeps the index non-negative when going back. Example: with three
            // items and current at 0, going back gives (0 - 1 + 3) % 3 = 2, the last item.
            return list[(at + direction + list.Count) % list.Count];
        }

        /// <summary>
        /// The owned fleet after the given one, wrapping round; the first fleet when the given one
        /// is not owned; null without fleets.
        /// </summary>
        public Fleet NextFleet(Fleet current) { return Step(ownedFleets.Values, current, 1); }
        /// <summary>
        /// The backward step wraps from the first fleet to the last.
        /// </summary>
        public Fleet PreviusFleet(Fleet current) { return Step(ownedFleets.Values, current, -1); }
        /// <summary>
        /// Systems are stepped through the colonized systems only, not all owned systems.
        /// </summary>
        public PlanetarySystem NextSystem(PlanetarySystem current) { return Step(colonizedSystems.Values, current, 1); }
        public PlanetarySystem PreviusSystem(PlanetarySystem current) { return Step(colonizedSystems.Values, current, -1); }

        public List<Fleet> GetFleetsAtSystem(PlanetarySystem system)
        {
            List<Fleet> fleets = new List<Fleet>();
            foreach (Fleet fleet in ownedFleets.Values)
            {
                if (fleet.AtPlanetarySystem == system)
                    fleets.Add(fleet);
            }
            return fleets;
        }
        #endregion

        #region diplomacy
        /// <summary>
        /// True once one of this empire's fleets or systems has scanned a fleet or system of the
        /// other player.
        /// </summary>
        public bool KnowsPlayer(Player player)
        {
            if (player == null)
                return false;
            if (player == this)
                return true;
            // Indexed by the other player's slot; false until MeetPlayer or a load sets it.
            return knows[player.Index];
        }

        public virtual bool IsAtWar(Player withPlayer)
        {
            // Callers ask about a system's owner, which an unsettled system has not: no war with nobody.
            // An Immortal keeps its wars itself (it has no diplomatic relations).
            if (withPlayer is Immortals.Immortal)
                return withPlayer.IsAtWar(this);
            return withPlayer != null && diplomacy.IsAtWar(withPlayer);
        }

        public virtual int GetStanding(Player player)
        {
            return diplomacy.GetStanding(player);
        }

        public virtual Attitude GetAttitude(Player player)
        {
            // The attitude is built from this class's virtual GetStanding, so overriding
            // GetStanding also changes the attitude and its text.
            return diplomacy.GetAttitude(player, GetStanding(player));
        }

        public virtual string GetAttitudeText(Player player)
        {
            return diplomacy.GetAttitudeText(player, GetStanding(player));
        }

        /// <summary>
        /// Writes this empire's standing toward every human and AI player into standings.
        /// </summary>
        public virtual void CalcultateStandings()
        {
            foreach (Player player in modInitiate.players)
            {
                // Slots of minor races, immortals, dead players and this empire keep whatever
                // value they already hold.
                if (player != null && player != this && (player.Active == PlayerType.Human || player.Active == PlayerType.AI))
                    standings[player.Index] = GetStanding(player);
            }
        }

        /// <summary>
        /// The active players both empires regard as friends.
        /// </summary>
        public List<Player> GetCommonFriends(Player player)
        {
            List<Player> friends = new List<Player>();
            foreach (Player other in modInitiate.ActivePlayers.Values)
            {
                // Both empires must rate the third at Friendly or above; neither of the two counts
                // as a friend of the other here.
                if (other != this && other != player && GetAttitude(other) >= Attitude.Friendly && player.GetAttitude(other) >= Attitude.Friendly)
                    friends.Add(other);
            }
            return friends;
        }

        /// <summary>
        /// Trade routes need a trade treaty: with a minor race its own treaty, with an empire a
        /// trade pact while not at war.
        /// </summary>
        public bool CanEstablishTradeRoutes(Player player)
        {
            // A minor race decides through its own treaty, whether or not a war is on.
            MinorRace minorRace = player as MinorRace;
            if (minorRace != null)
                return minorRace.HasTradeTreaty(this);
            // An empire needs both peace and a trade pact.
            return !IsAtWar(player) && diplomacy.HasPactWith(player, PactTypes.Trade);
        }
        #endregion

        #region turn
        /// <summary>
        /// The empire's turn: government, stocks, improvements, research, leaders, ships in
        /// transit, contacts, diplomacy and morale.
        /// </summary>
        public virtual void TurnUpdate()
        {
            // The government updates first, so anything it changes is in place before the figures
            // below are read.
            government.TurnUpdate();

            // These three figures depend on the stocks, so they are read before any stock changes.
            // Read afterwards, their caps would use the new stocks.
            int scienceCredits = CreditsUsedForScience;
            int sciencePoints = TotalScienceOutput + scienceTurnBonus;
            int improvementMinerals = MineralsUsedForImprovements;

            // Food can go negative for a moment here; the starvation branch below puts it back to
            // 0.
            foodStock += TotalFoodProduction;
            // The credits given to science leave the stock, and the rest of the net credits stays
            // in it.
            creditsStock += TotalCreditsProduction - scienceCredits;
            mineralStock += TotalMineralProduction;
            // Minerals the systems did not spend stay in the stock.
            mineralStock -= SpendOnImprovements(improvementMinerals);

            if (foodStock < 0)
            {
                foodStock = 0;
                // Example: a morale of 0.15 drops to 0.1 and stays there while starvation lasts.
                combatMorale = Math.Max(0.1f, combatMorale - MoraleAdjustment);
                modNews.AddNews(index, NewsType.Starvation);
            }
            else
            {
                // Morale closes a tenth of the gap to the rations. Example: morale 1 with rations
                // 1.5 becomes 1.05, then 1.095.
                combatMorale += (foodDistribution - combatMorale) * MoraleAdjustment;
            }

            Research(sciencePoints);
            // Cleared after the research it fed, so it does not carry over.
            scienceTurnBonus = 0;
            // Diplomats and spies win the influence the diplomacy window shows, before they learn more.
            foreach (Player other in modInitiate.ActivePlayers.Values)
                if (other != this && KnowsPlayer(other))
                    diplomacy.AddToInfluence(other, (int)administration.InfluenceGain(other));
            UpdateLeaders();
            UpdateItemsInTransit();
            UpdateContacts();
            diplomacy.TurnUpdate();
        }

        /// <summary>
        /// Shares the minerals among the colonized systems by what each can still use; returns
        /// what they spent.
        /// </summary>
        private int SpendOnImprovements(int minerals)
        {
            // With nothing to share or nowhere to use it, 0 is returned and the stock stays as it
            // is.
            if (minerals <= 0)
                return 0;
            int usable = SumSystems(s => Math.Max(0, s.MaxUseableMineralsForImprovements()));
            if (usable <= 0)
                return 0;
            int spent = 0;
            // Walks a copy of the colonies, so the dictionary may change while the systems build.
            foreach (PlanetarySystem system in new List<PlanetarySystem>(colonizedSystems.Values))
            {
                // The long product keeps minerals * usable from overflowing int. Example: 100
                // minerals over systems that can use 30 and 70 give 30 and 70; three systems that
                // can use 1 each get 33 apiece, and the 1 lost to rounding stays in the stock.
                int share = (int)((long)minerals * Math.Max(0, system.MaxUseableMineralsForImprovements()) / usable);
                if (share > 0)
                    spent += share - system.BuildImprovements(share);
            }
            return spent;
        }

        /// <summary>
        /// Shares the research points equally among the active sciences; a science whose progress
        /// reaches the cost of its next level gains the level.
        /// </summary>
        private void Research(int points)
        {
            // Only sciences that are flagged Active and also available get points; a flagged
            // science that is locked or above its area level gets nothing.
            List<IScience> active = new List<IScience>();
            foreach (IScience science in allSciences.Values)
            {
                if (science.Active && IsScienceAvailable(science))
                    active.Add(science);
            }
            // With no eligible science the points are lost and are not stored for a later turn.
            if (active.Count == 0 || points <= 0)
                return;
            int share = points / active.Count;
            // The remainder gives one extra point each to the first sciences in the list. Example:
            // 10 points over 3 sciences give 4, 3 and 3.
            int rest = points % active.Count;
            foreach (IScience science in active)
            {
                science.Progress += share + (rest-- > 0 ? 1 : 0);
                // A loop and not an if: enough progress can raise several levels in one turn, each
                // paying its own NextLevelCosts and sending its own news.
                while (science.Progress >= science.NextLevelCosts())
                {
                    science.Progress -= science.NextLevelCosts();
                    science.IncreaseLevel();
                    modNews.AddNews(index, NewsType.NewInvention,
                        new NewsVariable(NewsData.SciName, science.Data.Name),
                        new NewsVariable(NewsData.SciLevel, science.Level.ToString()));
                }
            }
        }

        private void UpdateLeaders()
        {
            // Walks a copy, so killing a leader may change the dictionary during the loop.
            foreach (Leader leader in new List<Leader>(leaders.Values))
            {
                // A leader who does not die of age this turn is educated instead.
                if (leader.AgeLeader())
                {
                    modNews.AddNews(index, NewsType.LeaderNaturalDeath, new NewsVariable(NewsData.LeaderName, leader.Name));
                    leader.Kill();
                }
                else
                {
                    leader.Educate();
                }
            }
            // An empire (the Immortals have none) may gain a leader, up to as many as it can keep, by
            // ChanceOfNewLeader; great by ChanceOfGreatLeader.
            if ((active == PlayerType.Human || active == PlayerType.AI) && leaders.Count < Math.Min(administration.MaxLeaders, Leader.ConfigLeaders.MaxLeaders)
                && modInitiate.Random.NextDouble() < ChanceOfNewLeader)
            {
                // A separate roll from the one for a new leader, so a great leader needs both
                // rolls to pass.
                bool great = modInitiate.Random.NextDouble() < ChanceOfGreatLeader();
                Leader leader = Leader.CreateLeader(index, great);
                modNews.AddNews(index, great ? NewsType.LeaderNewGreat : NewsType.LeaderNew, new NewsVariable(NewsData.LeaderName, leader.Name), new NewsVariable(NewsData.LeaderAge, leader.Age.ToString()));
            }
        }

        /// <summary>
        /// Ships built far from their fleet travel on their own; one that arrives joins it.
        /// </summary>
        private void UpdateItemsInTransit()
        {
            foreach (BuildQueueItem item in new List<BuildQueueItem>(itemsInTransit))
            {
                // An item whose fleet is gone or has a new owner is dropped without a ship.
                if (item.DestinationFleet == null || item.DestinationFleet.Owner != this)
                {
                    itemsInTransit.Remove(item);
                    continue;
                }
                // An item already at ETA 0 is not updated and joins its fleet in this same pass.
                if (item.ETA > 0)
                    item.TurnUpdate();
                if (item.ETA == 0)
                {
                    // The new ship is given this empire's index as its owner.
                    item.DestinationFleet.AddShip(new Ship(item.HullDesign, index));
                    itemsInTransit.Remove(item);
                }
            }
        }

        /// <summary>
        /// An empire comes to know another once it has scanned one of its fleets or systems.
        /// </summary>
        private void UpdateContacts()
        {
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                // Scanned is indexed by player slot, and this empire's own entry decides.
                if (fleet.Owner != null && fleet.Owner != this && fleet.Scanned[index])
                    MeetPlayer(fleet.Owner);
            }
            // Without a star table only fleets can bring new contacts.
            if (modInitiate.Stars == null)
                return;
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                if (system != null && system.Owner != null && system.Owner != this && system.Scanned[index])
                    MeetPlayer(system.Owner);
            }
        }

        private void MeetPlayer(Player player)
        {
            // Only the first meeting tells the knowledge base, so SetContacted runs once for each
            // other empire.
            if (knows[player.Index])
                return;
            knows[player.Index] = true;
            knowledgeBase.SetContacted(player);
        }

        /// <summary>
        /// Called when the empire loses a system; with no colonized system left the empire dies.
        /// </summary>
        public virtual void SystemEliminated(SystemTypes oldSystemType, PlanetarySystem system, Player attacker)
        {
            // The capital moves to the most populated other colony. With equal populations the one
            // met first keeps it, and with no other colony capitalIndex stays -1.
            if (system != null && system.Index == capitalIndex)
            {
                capitalIndex = -1;
                PlanetarySystem newCapital = null;
                foreach (PlanetarySystem colony in colonizedSystems.Values)
                {
                    if (colony != system && (newCapital == null || colony.TotalPopulation > newCapital.TotalPopulation))
                        newCapital = colony;
                }
                if (newCapital != null)
                    capitalIndex = newCapital.Index;
                // The news is sent even when no new capital was found.
                modNews.AddNews(index, NewsType.LostCapital, new NewsVariable(NewsData.SystemName, system.Name));
            }
            // Clearing the cache makes SecondCapital search again on its next read.
            if (system == secondCapital)
                secondCapital = null;
            int remaining = 0;
            // The lost system may still be in colonizedSystems at this point, so it is left out of
            // the count by hand.
            foreach (PlanetarySystem colony in colonizedSystems.Values)
            {
                if (colony != system)
                    remaining++;
            }
            // An empire that is already dead is not killed twice.
            if (remaining == 0 && active != PlayerType.Dead)
            {
                KillPlayer();
            }
        }

        /// <summary>
        /// Ends the empire: it is dead, its fleets and leaders are gone and it leaves the active
        /// players.
        /// </summary>
        public virtual void KillPlayer()
        {
            // Read before active becomes Dead, which would hide it.
            bool wasMajor = active == PlayerType.Human || active == PlayerType.AI;
            active = PlayerType.Dead;
            // Copies are walked because killing fleets and leaders may change these dictionaries.
            foreach (Fleet fleet in new List<Fleet>(ownedFleets.Values))
                Fleet.KillFleet(fleet);
            foreach (Leader leader in new List<Leader>(leaders.Values))
                leader.Kill();
            itemsInTransit.Clear();
            // The empire leaves ActivePlayers first, so it receives none of the death news below.
            modInitiate.ActivePlayers.Remove(index);
            if (wasMajor)
            {
                foreach (Player player in modInitiate.ActivePlayers.Values)
                    modNews.AddNews(player.Index, NewsType.MajorRaceDie, new NewsVariable(NewsData.PlayerName, name));
                GameEventsManager.Instance.RaiseEvent(GameEvents.majorRacePlayer_dead, this);
            }
        }
        #endregion

        #region save and load
        public PlayerData StorePlayer()
        {
            PlayerData data = new PlayerData();
            data.FleetIdCounter = fleetIdCounter;
            data.Name = name;
            data.Active = (int)active;
            data.ID = index;
            data.Difficulty = (int)difficulty;
            data.Race = (int)race;
            // The capital is saved in HomePlanet and read back into capitalIndex.
            data.HomePlanet = capitalIndex;
            data.PlayerColor = (int)color;
            data.weaponFocus = (int)weaponFocus;
            data.FoodStock = foodStock;
            data.MineralStock = mineralStock;
            data.CreditsStock = creditsStock;
            data.ScienceTurnBonus = scienceTurnBonus;
            data.FoodDistribution = foodDistribution;
            data.MineralDistribution = mineralDistribution;
            data.CreditDistribution = creditDistribution;
            data.CombatMorale = combatMorale;

            // New lists on every call, so repeated saves do not pile up entries.
            data.ItemsInTransit = new List<BuildQueueItemData>();
            foreach (BuildQueueItem item in itemsInTransit)
                data.ItemsInTransit.Add(item.Store());
            data.hullDesigns = new List<HullDesignData>();
            // Designs are written class by class in enum order, each with the class and index that
            // RestoreFields matches on.
            foreach (HullClasses hullClass in Enum.GetValues(typeof(HullClasses)))
            {
                foreach (HullDesign design in hullDesigns[hullClass])
                    data.hullDesigns.Add(design.StoreHullDesign());
            }
            data.Government = government.Store();
            data.Diplomacy = diplomacy.Store();
            // A copy, so later meetings do not change data that has already been saved.
            data.Knows = (bool[])knows.Clone();
            // Only the state's type name is saved, and StateByName must know that name for the
            // state to come back on load.
            data.WarState = warSM.CurrentState != null ? warSM.CurrentState.GetType().Name : null;
            data.StrategicState = strategicSM.CurrentState != null ? strategicSM.CurrentState.GetType().Name : null;
            data.KnowledgeBase = knowledgeBase.Store();

            // Each group writes its own levels; the loading constructor and Restore read the same
            // twenty fields back.
            data.SciSystems = sciSystems.StoreSciences();
            data.SciLeaders = sciLeaders.StoreSciences();
            data.SciPlanetaryDefense = sciPlanetaryDefense.StoreSciences();
            data.SciHullEquip = sciHullEquip.StoreSciences();
            data.SciHullTechs = sciHullTechs.StoreSciences();
            data.SciEngines = sciEngines.StoreSciences();
            data.SciEngineTechs = sciEngineTechs.StoreSciences();
            data.SciElectronics = sciElectronics.StoreSciences();
            data.SciShields = sciShields.StoreSciences();
            data.SciShieldTechs = sciShieldTechs.StoreSciences();
            data.SciEnergyWeapons = sciEnergyWeapons.StoreSciences();
            data.SciEngergyTechs = sciEngergyTechs.StoreSciences();
            data.SciPlasmaWeapons = sciPlasmaWeapons.StoreSciences();
            data.SciPlasmaTechs = sciPlasmaTechs.StoreSciences();
            data.SciAntimatterWeapons = sciAntimatterWeapons.StoreSciences();
            data.SciAntimatterTechs = sciAntimatterTechs.StoreSciences();
            data.SciMissileWeapons = sciMissileWeapons.StoreSciences();
            data.SciMissileTechs = sciMissileTechs.StoreSciences();
            data.SciPlanetaryWeapons = sciPlanetaryWeapons.StoreSciences();
            data.SciPlanetaryTechs = sciPlanetaryTechs.StoreSciences();

            data.playerStoriesContainer = playerStories.storyContainer;
            data.ContactMessages = ContactMessageContainerHelper.Store(messages);
            return data;
        }

        /// <summary>
        /// Overwrites this empire with its save data (a loaded game, or a network update).
        /// </summary>
        public void Restore(PlayerData data)
        {
            // The groups, the government and the diplomacy object already exist here, so they are
            // restored in place instead of being rebuilt as in the loading constructor.
            sciSystems.Restore(data.SciSystems);
            sciLeaders.Restore(data.SciLeaders);
            sciPlanetaryDefense.Restore(data.SciPlanetaryDefense);
            sciHullEquip.Restore(data.SciHullEquip);
            sciHullTechs.Restore(data.SciHullTechs);
            sciEngines.Restore(data.SciEngines);
            sciEngineTechs.Restore(data.SciEngineTechs);
            sciElectronics.Restore(data.SciElectronics);
            sciShields.Restore(data.SciShields);
            sciShieldTechs.Restore(data.SciShieldTechs);
            sciEnergyWeapons.Restore(data.SciEnergyWeapons);
            sciEngergyTechs.Restore(data.SciEngergyTechs);
            sciPlasmaWeapons.Restore(data.SciPlasmaWeapons);
            sciPlasmaTechs.Restore(data.SciPlasmaTechs);
            sciAntimatterWeapons.Restore(data.SciAntimatterWeapons);
            sciAntimatterTechs.Restore(data.SciAntimatterTechs);
            sciMissileWeapons.Restore(data.SciMissileWeapons);
            sciMissileTechs.Restore(data.SciMissileTechs);
            sciPlanetaryWeapons.Restore(data.SciPlanetaryWeapons);
            sciPlanetaryTechs.Restore(data.SciPlanetaryTechs);
            government.Restore(data.Government);
            diplomacy.Restore(data.Diplomacy);
            RestoreFields(data);
        }

        private void RestoreFields(PlayerData data)
        {
            // Fields are set directly, so no change event fires during a load.
            fleetIdCounter = data.FleetIdCounter;
            name = data.Name;
            active = (PlayerType)data.Active;
            difficulty = (Difficulties)data.Difficulty;
            capitalIndex = data.HomePlanet;
            color = (PlayerColors)data.PlayerColor;
            weaponFocus = (Sci_Areas)data.weaponFocus;
            foodStock = data.FoodStock;
            mineralStock = data.MineralStock;
            creditsStock = data.CreditsStock;
            scienceTurnBonus = data.ScienceTurnBonus;
            foodDistribution = data.FoodDistribution;
            mineralDistribution = data.MineralDistribution;
            creditDistribution = data.CreditDistribution;
            combatMorale = data.CombatMorale;

            // Designs are matched by class and index: ones that exist are restored in place, the
            // others are made anew, in the order they were stored.
            data.hullDesigns.Sort((a, b) => a.HullClass != b.HullClass ? a.HullClass.CompareTo(b.HullClass) : a.index.CompareTo(b.index));
            foreach (HullDesignData designData in data.hullDesigns)
            {
                List<HullDesign> list = hullDesigns[(HullClasses)designData.HullClass];
                // Example: with two designs of a class already present, stored indices 0 to 3
                // restore 0 and 1 in place and add 2 and 3 as new designs, in that order, because
                // of the sort above.
                if (designData.index < list.Count)
                    list[designData.index].Restore(designData);
                else
                    hullDesigns.AddHullDesign(new HullDesign(this, designData));
            }

            // A new list replaces the old one, so on Restore items in transit that are not in the
            // save are dropped.
            itemsInTransit = new List<BuildQueueItem>();
            if (data.ItemsInTransit != null)
            {
                foreach (BuildQueueItemData itemData in data.ItemsInTransit)
                    itemsInTransit.Add(new BuildQueueItem(itemData));
            }
            // A save without this array starts with no contacts. Otherwise a copy is kept so the
            // empire and the save data do not share one array.
            knows = data.Knows != null ? (bool[])data.Knows.Clone() : new bool[modInitiate.players.Length];
            // Both names wait for InitializeAIAfterLoad.
            storedWarState = data.WarState;
            storedStrategicState = data.StrategicState;
            storedKnowledgeBase = data.KnowledgeBase;
            knowledgeBase.Restore(data.KnowledgeBase);
            if (data.playerStoriesContainer != null)
                playerStories.storyContainer = data.playerStoriesContainer;
            // A save without messages starts with an empty queue.
            messages = data.ContactMessages != null ? ContactMessageContainerHelper.RestoreQueue(data.ContactMessages) : new Queue<ContactMessage>();
        }

        /// <summary>
        /// After a load, once every empire exists: the AI's state machines take their saved states
        /// again and its knowledge base finds its fleets.
        /// </summary>
        public void InitializeAIAfterLoad()
        {
            IState warState = StateByName(storedWarState);
            // A machine already in the saved state's type is left alone, so that state is not
            // entered again. A name that StateByName does not know leaves the machine unchanged.
            if (warState != null && (warSM.CurrentState == null || warSM.CurrentState.GetType() != warState.GetType()))
                warSM.ChangeState(warState);
            IState strategicState = StateByName(storedStrategicState);
            if (strategicState != null && (strategicSM.CurrentState == null || strategicSM.CurrentState.GetType() != strategicState.GetType()))
                strategicSM.ChangeState(strategicState);
            if (storedKnowledgeBase != null)
                knowledgeBase.Restore(storedKnowledgeBase);
        }

        private IState StateByName(string stateName)
        {
            // The names must match the type names StorePlayer writes from GetType().Name. A null
            // or unknown name falls to default and gives null.
            switch (stateName)
            {
                case "DefenciveState": return DefenciveState.GetInstance(index);
                case "EconomicState": return EconomicState.GetInstance(index);
                case "ExpandingState": return ExpandingState.GetInstance(index);
                case "MultipleWarState": return MultipleWarState.GetInstance(index);
                case "NoneState": return NoneState.GetInstance(index);
                case "PeaceState": return PeaceState.GetInstance(index);
                case "PrepairWarState": return PrepairWarState.GetInstance(index);
                case "ProductionState": return ProductionState.GetInstance(index);
                case "RebuildingState": return RebuildingState.GetInstance(index);
                case "WarState": return WarState.GetInstance(index);
                case "AgressiveState": return AgressiveState.GetInstance(index);
                case "ScientificState": return ScientificState.GetInstance(index);
                default: return null;
            }
        }
        #endregion
    }
}
