/*
 * Plain serializable records that carry a player's state into and out of a save: PlayerData holds
 * counters, stocks, distribution ratios, hull designs, government, diplomacy, research progress
 * and the AI knowledge, and the smaller classes hold its nested parts. The types have no
 * behaviour, only public fields, so saving fills them and loading reads them back in the same
 * shape. In PlayerData only hullDesigns and KnowledgeBase are created with the object; every other
 * reference field stays null until filled.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.GameLogic;


namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// Every data class in this file carries the same attribute, as the runtime serializers require
    /// of each object in the graph they write.
    /// </summary>
    [Serializable]
    public class PlayerData
    {
        public int FleetIdCounter;

        public string Name;
        public int Active;

        public int ID;

        public int Difficulty;

        public int Race;
        public int HomePlanet;
        public int PlayerColor;
        public int weaponFocus;
        
        public int newFleetIndex;

        /// <summary>
        /// Stocks are whole numbers, while the three distribution values below are floats.
        /// </summary>
        public int FoodStock, MineralStock, CreditsStock;

        public int ScienceTurnBonus;
        public float FoodDistribution, MineralDistribution, CreditDistribution;

        public float CombatMorale;

        /// <summary>
        /// Left null until filled, unlike hullDesigns, which starts as an empty list.
        /// </summary>
        public List<BuildQueueItemData> ItemsInTransit;

        public List<HullDesignData> hullDesigns = new List<HullDesignData>();

        public GovernmentData Government;

        public Diplomaci_Data Diplomacy;

        /// <summary>
        /// The array length is not fixed here; it is whatever the saving code wrote.
        /// </summary>
        public bool[] Knows;

        /// <summary>
        /// The AI states are stored as strings, not as state objects.
        /// </summary>
        public string WarState;

        public string StrategicState;

        /// <summary>
        /// Each research field has an array of ScienceData, and most weapon and equipment fields
        /// pair a weapons array with a techs array.
        /// </summary>
        public ScienceData[] SciSystems;
        public ScienceData[] SciLeaders;
        public ScienceData[] SciPlanetaryDefense;

        public ScienceData[] SciHullEquip;
        public ScienceData[] SciHullTechs;

        public ScienceData[] SciEngines;
        public ScienceData[] SciEngineTechs;

        public ScienceData[] SciElectronics;

        public ScienceData[] SciShields;
        public ScienceData[] SciShieldTechs;

        public ScienceData[] SciEnergyWeapons;
        public ScienceData[] SciEngergyTechs;

        public ScienceData[] SciPlasmaWeapons;
        public ScienceData[] SciPlasmaTechs;

        public ScienceData[] SciAntimatterWeapons;
        public ScienceData[] SciAntimatterTechs;

        public ScienceData[] SciMissileWeapons;
        public ScienceData[] SciMissileTechs;

        public ScienceData[] SciPlanetaryWeapons;
        public ScienceData[] SciPlanetaryTechs;

        public LostEmpire.GameLogic.Stories.PlayerStoriesContainer playerStoriesContainer;
        public ContactMessageConatiner ContactMessages;

        // AI DATA!
        public KnowledgeBaseData KnowledgeBase = new KnowledgeBaseData();
    }

    /// <summary>
    /// Saved AI knowledge.
    /// </summary>
    [Serializable]
    public class KnowledgeBaseData
    {
        public int alertLevel;
        public int investigationFleet;
        public bool recalledFleets;
        public bool orderedAttack;
        public bool spottetEnemyPlanets;

        public int HullLevel;
        public int RsLevel;
        public int TurnToAllyImmortal;
        public int TurnsInPrepair;
        public int MaxTurnsBeforeAttack;

        /// <summary>
        /// Fleet references are kept as plain int arrays.
        /// </summary>
        public int[] homeFleets;
        public int[] atEnemyFleets;

        public int[] contactedRace;
        public int[] warRace;
        public int turnsSinceWar;
    }

    [Serializable]
    public class ImmortalRaceData
    {
        public int turnsUntilReinforce;
        public int turnsUntilFleetCreation;
        public int turnsUntilAttack;
        public bool goneMad;

        /// <summary>
        /// Int-to-int maps use SerializableDictionary.
        /// </summary>
        public SerializableDictionary<int, int> currentStandings;
        public SerializableDictionary<int, int> hasAlliance;
        public SerializableDictionary<int, int> isAtWar;

        // Knowledge base
        public PlayerData playerData;
    }

    [Serializable]
    public class MinorRaceData
    {
        /// <summary>
        /// Like the immortal race record, this embeds a full PlayerData, so a minor race's save
        /// carries all player fields as well as its own.
        /// </summary>
        public PlayerData playerData;
        public int[] standing;
        public bool[] tradeTreaties;
        public int partsInReserve;
    }

    [Serializable]
    public class ScienceData
    {
        /// <summary>
        /// One research entry: a level, progress toward it, and active and locked flags.
        /// </summary>
        public int Level;
        public int Progress;
        public bool Active;
        public bool Locked;
    }

    [Serializable]
    public class GovernmentData
    {
        public int currentGovernment;
        public int wantedGovernment;
        // GovernmentStats class is a provider for Government data
        public GovernmentStatData[] stats;
    }

    [Serializable]
    public class GovernmentStatData
    {
        /// <summary>
        /// A stat is saved as an int type code with a float value.
        /// </summary>
        public int statType;
        public float currentValue;
    }

    [Serializable]
    public class HullDesignData
    {
        public HullDesignerData hullDesignerData;

        public bool Touched;

        public int ownerID;
        public int index;

        public string Name;
        public int buildCost, engineType, HullClass;
        public bool HasUpkeep;
        public int RenderOption;

        /// <summary>
        /// Nine equipment areas, each saved as an EquipAreaData.
        /// </summary>
        public EquipAreaData HullEquipment;
        public EquipAreaData Engines;
        public EquipAreaData Electronics;
        public EquipAreaData Shields;
        public EquipAreaData EnergyWeapons;
        public EquipAreaData PlasmaWeapons;
        public EquipAreaData AntimatterWeapons;
        public EquipAreaData MissileWeapons;
        public EquipAreaData PlanetaryWeapons;
    }

    [Serializable]
    public class EquipAreaData
    {
        /// <summary>
        /// Per-area counts kept as a bare int array with no length fixed here.
        /// </summary>
        public int[] EquipCount;
    }
}
