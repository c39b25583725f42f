/*
 * Builds every science group of the game from sheet sections into one array of descriptions per
 * group, and hands out the equipment groups as lists or array copies. Scienc keeps one player's
 * level, progress, active flag and locked flag for one description. It prices each next level from
 * the description's cost and the owner's race bonus. It also owns an effectiveness object that is
 * initialized with the science itself. SciGroup creates one Scienc per description for an owner
 * and finds them by position or by key through a static indexer. It saves and restores their state
 * as ScienceData arrays in the same order, and it is its own enumerator. Restoring replays the
 * level-ups, so the points spent are worked out again rather than read back.
 */
namespace LostEmpire.GameLogic.Science
{
    using System;
    using System.Collections.Generic;
    using LostEmpire;
    using LostEmpire.LoadSave.DataElements;
    
    /// <summary>
    /// Holds all science elements of the game in their corresponding groups
    /// </summary>
    class Sciences
    {
        /// <summary>
        /// Each group is filled once in the constructor and never reassigned; the element type
        /// decides which description fields the group carries.
        /// </summary>
        public readonly SciGeneric[] Leaders;
        public readonly SciGeneric[] Systems;
        public readonly SciGeneric[] PlanetaryDefense;
        public readonly SciGenericEquip[] HullEquipment;
        public readonly SciGeneric[] HullTechs;
        public readonly SciEngine[] Engines;
        public readonly SciGeneric[] EngineTechs;
        public readonly SciElectronicWarface[] Electronics;
        public readonly SciShield[] Shields;
        public readonly SciGeneric[] ShieldTechs;
        public readonly SciWeapon[] EnergyWeapons;
        public readonly SciGeneric[] EnergyTechs;
        public readonly SciWeapon[] PlasmaWeapons;
        public readonly SciGeneric[] PlasmaTechs;
        public readonly SciWeapon[] AntimatterWeapons;
        public readonly SciGeneric[] AntimatterTechs;
        public readonly SciWeapon[] MissileWeapons;
        public readonly SciGeneric[] MissleTechs;
        public readonly SciPlanetaryWeapons[] PlanetaryWeapons;
        public readonly SciGeneric[] PlanetaryTechs;

        /// <summary>
        /// Creates all elements of all different science groups
        /// </summary>
        /// <param name="language">language data</param>
        public Sciences(string language)
        {
            // Every group is read from a named section of a named game sheet, and the second type
            // argument is passed through to ScienceInitializer.LoadScience together with the area
            // tag.
            this.Leaders = ScienceInitializer.LoadScience<SciGeneric, Sci_Leaders>(
                GameData.GameSheets["DATA_ADMIN"].Sections["LeaderSciences"], 
                Sci_Areas.Leaders);

            this.Systems = ScienceInitializer.LoadScience<SciGeneric, Sci_Systems>(
                GameData.GameSheets["DATA_SYSTEMS"].Sections["SystemSciences"],
                Sci_Areas.Systems);

            this.PlanetaryDefense = ScienceInitializer.LoadScience<SciGeneric, Sci_PlanetaryDefense>(
                GameData.GameSheets["DATA_DEFENSE"].Sections["PlanetaryDefenseSci"], 
                Sci_Areas.PlanetaryDefense);

            this.HullEquipment = ScienceInitializer.LoadScience<SciGenericEquip, Sci_HullEquipment>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["HullEquipment"], 
                Sci_Areas.HullEquipment);

            // Each "Techs" group is tagged with the area of its matching equipment group, here
            // HullEquipment, so a tech and its equipment share an area value.
            this.HullTechs  = ScienceInitializer.LoadScience<SciGeneric, Sci_HullTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["HullTechs"], 
                Sci_Areas.HullEquipment);

            this.Engines = ScienceInitializer.LoadScience<SciEngine, Sci_Engines>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["Engines"], 
                Sci_Areas.Engines);

            this.EngineTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_EngineTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["EngineTechs"], 
                Sci_Areas.Engines);
            
            this.Electronics = ScienceInitializer.LoadScience<SciElectronicWarface, Sci_Electronics>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["Electronics"],
                Sci_Areas.Electronics);

            this.Shields = ScienceInitializer.LoadScience<SciShield, Sci_Shields>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["Shields"], 
                Sci_Areas.Shields);

            this.ShieldTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_ShieldTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["ShieldTechs"], 
                Sci_Areas.Shields);

            this.EnergyWeapons = ScienceInitializer.LoadScience<SciWeapon, Sci_EnergyWeapons>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["EnergyWeapons"], 
                Sci_Areas.EnergyWeapons);

            this.EnergyTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_EnergyTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["EnergyTechs"], 
                Sci_Areas.EnergyWeapons);

            this.PlasmaWeapons = ScienceInitializer.LoadScience<SciWeapon, Sci_PlasmaWeapons>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["PlasmaWeapons"],
                Sci_Areas.PlasmaWeapons);

            this.PlasmaTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_PlasmaTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["PlasmaTechs"],
                Sci_Areas.PlasmaWeapons);

            this.AntimatterWeapons = ScienceInitializer.LoadScience<SciWeapon, Sci_AntimatterWeapons>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["AntimatterWeapons"],
                Sci_Areas.AntimatterWeapons);

            this.AntimatterTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_AntimatterTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["AntimatterTechs"],
                Sci_Areas.AntimatterWeapons);

            this.MissileWeapons = ScienceInitializer.LoadScience<SciWeapon, Sci_MissileWeapons>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["MissileWeapons"],
                Sci_Areas.MissileWeapons);

            this.MissleTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_MissileTechs>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["MissileTechs"],
                Sci_Areas.MissileWeapons);

            this.PlanetaryWeapons = ScienceInitializer.LoadScience<SciPlanetaryWeapons, Sci_PlanetaryWeapons>(
                GameData.GameSheets["DATA_SHIPEQUIP"].Sections["PlanetaryWeapons"], 
                Sci_Areas.PlanetaryWeapons);

            this.PlanetaryTechs = ScienceInitializer.LoadScience<SciGeneric, Sci_PlanetaryTechs>(
                  GameData.GameSheets["DATA_SHIPEQUIP"].Sections["PlanetaryTechs"],
                  Sci_Areas.PlanetaryWeapons);
        }

        /// <summary>
        /// Returns a list of equipment sciences for a given science area.
        /// </summary>
        /// <param name="sciArea">science area to get list for</param>
        /// <returns>List containing all equipement sciences of the science area</returns>
        public List<SciEquipment> GetShipEquipmentSciences(Sci_Areas sciArea)
        {
            // A fresh list is built on each call, so callers can change it without touching the
            // arrays.
            List<SciEquipment> list = new List<SciEquipment>();

            // Only the nine equipment areas have cases; any other area, such as Leaders or
            // Systems, falls through and yields an empty list.
            switch (sciArea)
            {
                case Sci_Areas.AntimatterWeapons:
                    // The explicit foreach element type casts each element to SciEquipment, so
                    // each listed group's element type has to convert to it.
                    foreach (SciEquipment sci in this.AntimatterWeapons)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.EnergyWeapons:
                    foreach (SciEquipment sci in this.EnergyWeapons)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.Electronics:
                    foreach (SciEquipment sci in this.Electronics)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.Engines:
                    foreach (SciEquipment sci in this.Engines)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.HullEquipment:
                    foreach (SciEquipment sci in this.HullEquipment)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.MissileWeapons:
                    foreach (SciEquipment sci in this.MissileWeapons)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.PlanetaryWeapons:
                    foreach (SciEquipment sci in this.PlanetaryWeapons)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.PlasmaWeapons:
                    foreach (SciEquipment sci in this.PlasmaWeapons)
                    {
                        list.Add(sci);
                    } break;
                case Sci_Areas.Shields:
                    foreach (SciEquipment sci in this.Shields)
                    {
                        list.Add(sci);
                    } break;
            }

            return list;
        }

        /// <summary>
        /// Unlike GetShipEquipmentSciences, this throws for an area that is not equipment instead
        /// of returning an empty result.
        /// </summary>
        public SciEquipment[] GetEquipmentScienceDescriptions(Sci_Areas area)
        {
            switch (area)
            {
                // Array.Clone makes a shallow copy, so callers get their own array but share the
                // description objects; the cast to SciEquipment[] relies on reference-array
                // covariance.
                case Sci_Areas.HullEquipment: return (SciEquipment[])HullEquipment.Clone();
                case Sci_Areas.Engines: return (SciEquipment[])Engines.Clone();
                case Sci_Areas.Electronics: return (SciEquipment[])Electronics.Clone();
                case Sci_Areas.Shields: return (SciEquipment[])Shields.Clone();
                case Sci_Areas.EnergyWeapons: return (SciEquipment[])EnergyWeapons.Clone();
                case Sci_Areas.PlasmaWeapons: return (SciEquipment[])PlasmaWeapons.Clone();
                case Sci_Areas.AntimatterWeapons: return (SciEquipment[])AntimatterWeapons.Clone();
                case Sci_Areas.MissileWeapons: return (SciEquipment[])MissileWeapons.Clone();
                case Sci_Areas.PlanetaryWeapons: return (SciEquipment[])PlanetaryWeapons.Clone();
                // Reached for every area without an equipment array, for example Leaders or any
                // Techs area.
                default: throw new Exception("Area not Equipment");
            }
        }
    }

    /// <summary>
    /// Describes a researched science
    /// </summary>
    /// <typeparam name="SD">Description of the science</typeparam>
    /// <typeparam name="Eff">Effectiveness that is applied</typeparam>
    class Scienc<SD, Eff> : IScienceSpecific<SD>, IScience 
        where SD:ScienceDescription, new()
        where Eff : Effectiveness<SD>, new()
    {
        #region fields
        /// <summary>
        /// Level of the science
        /// </summary>
        private int level;

        /// <summary>
        /// Progress of the level
        /// </summary>
        private int progress;

        /// <summary>
        /// The Player-ID which owns this science
        /// </summary>
        private int ownerID;

        /// <summary>
        /// Indicates whether this science is active or not
        /// </summary>
        private bool active;

        /// <summary>
        /// Indicates whether this science is locked or not
        /// </summary>
        private bool locked;

        /// <summary>
        /// Corresponding science description
        /// </summary>
        private SD description;

        /// <summary>
        /// Connected effectiveness element
        /// </summary>
        private Eff effectiveness;
        /// <summary>
        /// keeps track of all science points spend on this science
        /// </summary>
        private int totalSciencePointsSpend;
        #endregion

        /// <summary>
        /// Creates a new researched science.
        /// </summary>
        /// <param name="scienceDescription">Description about the science</param>
        /// <param name="ownerID">Player ID for whom the science is researched.</param>
        public Scienc(SD scienceDescription, int ownerID)
        {
            // The description must be assigned first, because the locked flag is copied from it on
            // the next line.
            this.description = scienceDescription;
            // Only the starting value comes from the description; later changes go through the
            // Locked setter or a restore.
            this.locked = description.Locked;

            this.ownerID = ownerID;
            // Initialize runs after the description and owner are set. The level is still its
            // default of 0, so the effectiveness starts from an unresearched science.
            this.effectiveness = new Eff();
            this.effectiveness.Initialize(this);
        }

        /// <summary>
        /// Get the science level.
        /// </summary>
        public int Level
        {
            get { return this.level; }
        }
        /// <summary>
        /// increases the science level
        /// </summary>
        public void IncreaseLevel()
        {
            // The cost is taken before the increment, so it charges the level being entered. With
            // Cost 100 and no bonus, going from 0 to 1 adds 100 and going from 1 to 2 adds 282.
            totalSciencePointsSpend += NextLevelCosts();
            this.level++;
        }
        /// <summary>
        /// initializes the level of the science.
        /// </summary>
        public void InitializeLevel(int level)
        {
            // Both counters are reset, and then the level-ups are replayed one at a time. That way
            // the total matches the sum of the per-level costs under the current race bonus, for
            // example 100 + 282 = 382 for level 2 with Cost 100. A level of zero or less leaves
            // both at 0. Progress is not changed.
            totalSciencePointsSpend = 0;
            this.level = 0;
            for (int i = 0; i < level; i++) this.IncreaseLevel();
        }


        /// <summary>
        /// Get or set the progress of the science.
        /// </summary>
        public int Progress
        {
            get { return this.progress; }
            // No range check is made; restores write saved values here directly.
            set { this.progress = value;
            }
        }

        public int TotalSciencePointsSpend
        {
            get { return totalSciencePointsSpend; }
        }

        /// <summary>
        /// Indicates whether the science is active or not.
        /// </summary>
        public bool Active
        {
            get { return this.active; }
            set { this.active = value;
            // The event is raised on every assignment, even when the value does not change,
            // including each load or restore through SciGroup.
            GameEventsManager.Instance.RaiseEvent(GameEvents.science_IScienceActiveChanged, this);
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// HINT: Used for testing
        /// </summary>
        public SD Data
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public int NextLevelCosts()
        {
            // Cost grows with the 1.5 power of the target level and is truncated to int. With Cost
            // 100 at level 1, that is 100 * 2^1.5 = 282.8, giving 282.
            int nextLevelCost =  (int)(this.description.Cost * Math.Pow(this.level + 1, 1.5));
            // The discount applies only when the owner's race has a ScienceAreaBonus entry and
            // that entry's Data2 equals this science's area as an int.
            if (Owner.RaceDescription.RaceBonuses[RaceSpecials.ScienceAreaBonus] != null &&
                Owner.RaceDescription.RaceBonuses[RaceSpecials.ScienceAreaBonus].Data2 == (int) this.Data.ScienceArea)
            {
                // Data1 acts as a percentage off. A bonus of 20 turns 282 into 282 * 80 / 100,
                // which truncates to 225.
                nextLevelCost = (int)(nextLevelCost * (100 - Owner.RaceDescription.RaceBonuses[RaceSpecials.ScienceAreaBonus].Data1) / 100);
            }
            return nextLevelCost;
        }

        /// <summary>
        /// Get the science's effectiveness
        /// </summary>
        public Eff Effect
        {
            get { return this.effectiveness; }
        }

        /// <summary>
        /// Gives interface callers the description as its base type, without exposing the typed
        /// setter.
        /// </summary>
        ScienceDescription IScience.Data
        {
            get { return this.description; }
        }

        public bool Locked
        {
            get
            {
                return locked;
            }

            set
            {
                locked = value;
            }
        }

        public Player Owner
        {
            // The owner is looked up on each access, so the player list must already hold an entry
            // at ownerID whenever costs are computed.
            get { return modInitiate.players[ownerID]; }
        }
    }

    class SciGroup<Sci,Indexer,SD,E> : ISciGroup, IEnumerable<IScience>, IEnumerator<IScience>, IEnumerable<Scienc<SD, E>>, IEnumerator<Scienc<SD, E>>
        where Sci : new()
        where Indexer : IIndexer<Sci>,new()
        where SD : ScienceDescription,new()
        where E : Effectiveness<SD>,new()
    {
        private Scienc<SD,E>[] sciences;
        /// <summary>
        /// The indexer is static, so all groups of the same closed generic type share one instance.
        /// </summary>
        private static Indexer calculator = new Indexer();
        private readonly int endIndex;
        private Sci_Areas sciArea;

        public SciGroup(SD[] scienceDescriptions, int ownerID)
        {

            this.endIndex = scienceDescriptions.Length;
            // The group's area is taken from the first description, so an empty description array
            // throws IndexOutOfRangeException here.
            this.sciArea = scienceDescriptions[0].ScienceArea;
            this.sciences = new Scienc<SD, E>[scienceDescriptions.Length];

            for (int i = 0; i < scienceDescriptions.Length; i++)
            {
                sciences[i] = new Scienc<SD, E>(scienceDescriptions[i], ownerID);
            }
        }

        /// <summary>
        /// The key is turned into a position by the shared indexer, so it has to map inside 0 to
        /// Length - 1.
        /// </summary>
        public Scienc<SD, E> this[Sci index]
        {
            get { return this.sciences[calculator.Index(index)]; }
        }

        public Scienc<SD, E> this[int index]
        {
            get { return sciences[index]; }
        }

        public int Length
        {
            get { return endIndex; }
        }

        IScience ISciGroup.this[int index]
        {
            get { return this.sciences[index]; }
        }


        public Sci_Areas ScienceArea
        {
            get { return sciArea; }           
        }

        /// <summary>
        /// Loads the sciences from a XML-source
        /// </summary>
        public SciGroup(SD[] scienceDescriptions,ScienceData[] data, int ownerID)
        {

            this.endIndex = scienceDescriptions.Length;
            this.sciArea = scienceDescriptions[0].ScienceArea;
            this.sciences = new Scienc<SD, E>[scienceDescriptions.Length];

            for (int i = 0; i < scienceDescriptions.Length; i++)
            {
                sciences[i] = new Scienc<SD, E>(scienceDescriptions[i], ownerID);
                // The data array must have at least as many entries as there are descriptions,
                // matched by position. Active is set first, which raises its event. Then
                // InitializeLevel replays the costs, and the saved Locked value replaces the one
                // copied from the description.
                sciences[i].Active = data[i].Active;
                sciences[i].InitializeLevel(data[i].Level);
                sciences[i].Progress = data[i].Progress;
                sciences[i].Locked = data[i].Locked;
            }
        }

        /// <summary>
        /// Restores sciences from savegame file
        /// </summary>
        public void Restore(ScienceData[] data)
        {
            // Restores into the existing sciences in the same order as the loading constructor.
            // The data array must be at least as long as the group.
            for (int i = 0; i < sciences.Length; i++)
            {
                sciences[i].Active = data[i].Active;
                sciences[i].InitializeLevel(data[i].Level);
                sciences[i].Progress = data[i].Progress;
                sciences[i].Locked = data[i].Locked;
            }
        }

        /// <summary>
        /// Stores the information of this sciences.
        /// </summary>
        public ScienceData[] StoreSciences()
        {
            // Only Active, Level, Progress and Locked are saved. The points spent are left out,
            // because InitializeLevel recomputes them on load.
            ScienceData[] data = new ScienceData[endIndex];
            for (int i = 0; i < endIndex; i++)
            {
                data[i] = new ScienceData();
                data[i].Active = sciences[i].Active;
                data[i].Level = sciences[i].Level;
                data[i].Progress = sciences[i].Progress;
                data[i].Locked = sciences[i].Locked;
            }
            return data;
        }


        #region IEnumerable<Scienc<SD,E>> Members

        public Scienc<SD, E> Current
        {
            // Reading Current before the first MoveNext or after the end throws, because position
            // is then -1 or past the array.
            get { return this.sciences[position]; }
        }
        IScience IEnumerator<IScience>.Current
        {
            get { return this.sciences[position]; }
        }
        #endregion

        #region IEnumerator Members
        object System.Collections.IEnumerator.Current
        {
            get { return this.sciences[position]; }
        }

        /// <summary>
        /// Position keeps rising on each call past the end, and only Reset brings it back to -1.
        /// </summary>
        public bool MoveNext()
        {
            position++;
            if (position < this.sciences.Length)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            this.position = -1;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The group returns itself, so it has one shared position, and each GetEnumerator call
        /// restarts any enumeration of this group that is still running.
        /// </summary>
        public IEnumerator<Scienc<SD, E>> GetEnumerator()
        {
            this.Reset();
            return this;
        }

        IEnumerator<IScience> IEnumerable<IScience>.GetEnumerator()
        {
            this.Reset();
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path also resets, so each new enumeration through it starts from
            // the first science.
            this.Reset();
            return this;
        }
        #endregion

        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        private int position = -1;

        #region IDisposable Members

        /// <summary>
        /// Nothing is released, so position keeps its last value until the next Reset or
        /// GetEnumerator.
        /// </summary>
        public void Dispose()
        {   
        }

        #endregion
    }

}
