using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.News;
using LostEmpire.Battleview;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.Icons;
using LostEmpire.NewStarmapStuff.Ships;
using Microsoft.DirectX.Direct3D;
using ParticleSystem;
using Microsoft.DirectX;
using Oblato.GalaxyGeneration;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Science;

namespace LostEmpire
{
    /// <summary>
    /// Process-wide game state and rules constants, shared by every form and renderer; the fields
    /// stay null or empty until ModInitiateLoad runs and the galaxy is created or loaded.
    /// </summary>
    static class modInitiate
    {

        private static int numberOfSystems = 0;

        public static int NumberOfSystems { get { return numberOfSystems;}}

        /// <summary>
        /// The parameter shadows the static field, so the field has to be written through the class
        /// name; assigning without the qualifier would set the parameter and leave NumberOfSystems
        /// unchanged.
        /// </summary>
        public static void InitializeNumberOfSystems(int numberOfSystems)
        {
            modInitiate.numberOfSystems = numberOfSystems;
        }

        #region[Constants]
        public const float FleetOrbitRange = 50;    //Distance from system when fleet orbits

        public const int StartYear = 4750;

        public const int maxPlayers = 10; //Maximum number of human players
        /// <summary>
        /// Room for four times the human limit, 10 * 4 = 40 player slots, so AI and minor
        /// participants fit in the same players array.
        /// </summary>
        public const int MaxTotalPlayers = maxPlayers * 4;
        /// <summary>
        /// Index 39 is the last valid slot of the 40-entry players array.
        /// </summary>
        public const int Player_One_Battle = 39;
        /// <summary>
        /// Equals 40, one past the last index of players, so it must never be used to index that
        /// array directly.
        /// </summary>
        public const int Player_Two_Battle = Player_One_Battle +1;
        public const int MaxPlanets = 7; //Maximum number of planets in a system
        public const int MaxPlanetTypes = 11; //Number of Planet types not counting special system types
        /// <summary>
        /// Must stay below MaxPlanetTypes; the types from this value upward are the special system
        /// types rather than ordinary planets.
        /// </summary>
        public const int SystemSpecialOffset = 8; //Indicates where the special system types start
        public const int MaxPlanetRingTypes = 6; //Number of ring types planets can have
        public const int PlanetTypeWithRings1 = 14;  //Planet types which can have rings
        public const int PlanetTypeWithRings2 = 12;  //Planet types which can have rings        
        public const int GT_Singleplayer = 0;  //Game Type Singleplayer
        /// <summary>
        /// These values are shared with MainInternetRunner.RunningMode, so renumbering one side
        /// without the other makes the two disagree about the game type.
        /// </summary>
        public const int GT_PBEM = 1;  //Game Type PBEM if changed also change in MainInternetRunner.RunningMode enum
        public const int GT_InternetHOST = 2;  //Game Type Internet Host if changed also change in MainInternetRunner.RunningMode enum
        public const int GT_InternetPLAYER= 3;  //Game Type Internet Client if changed also change in MainInternetRunner.RunningMode enum

        public const int Columns = 9; //Number of colums in the UIMenu
        public const int rows = 7; //Number of rows in the UI

        public static int TurnNo = 0; //Current Turn Number

        /// <summary>
        /// Derived from TurnNo, so it advances only when TurnNo is changed; turn 0 gives 0 + 4750 =
        /// 4750 and turn 12 gives 4762.
        /// </summary>
        public static int Year
        {
            get
            {
                return TurnNo + modInitiate.StartYear;
            }
        }//Current year

        /// <summary>
        /// Galaxy-wide maxima, all zero until something else fills them in, so any code dividing by
        /// one of them must handle zero.
        /// </summary>
        public static int MaxGalaxyAggriculturalAreas = 0;
        public static int MaxGalaxyMineralDeposits = 0;
        public static int MaxGalaxyTradeGoods = 0;
        public static int MaxGalaxyConstructionMaterials = 0;
        public static int MaxGalaxySpaceForBioSpheres = 0;
        public static int MaxGalaxyFarms = 0;
        public static int MaxGalaxyMines = 0;
        public static int MaxGalaxySpaceYards = 0;
        public static int MaxGalaxyTradePorts = 0;
        public static int MaxGalaxyBiospheres = 0;
        public static int MaxPopulation = 0;
        public static int MaxConstructionCapacity = 0;
        public static int MaxFleetStrength = 0;
        public static int MaxSystemDefense = 0;
        public static int MaxSystemDevelopment = 0;

        public static MissionManager MissionManager;  //Manages fleet missions
        public static VictoryConditionManager VictoryConditionManager;
        public static Sciences Sciences;           //The Science data for the game LostEmpire.GameLogic.Science.Sciences
        public static ConfigArray<HullClassInfo, HullClassesIndexer, HullClasses > Hullclasses; //All the hullclasses LostEmpire.GameLogic.HullClassInfo
        /// <summary>
        /// Six banks, one for each race index that ModInitiateLoad builds a RaceDescription for (0
        /// to 5).
        /// </summary>
        public static LeaderNameBank[] LeaderNames = new LeaderNameBank[6]; //Array of names to be used when a new leader needs to be created

        public class LeaderNameBank
        {
            public List<string> FirstNames = new List<string>();
            public List<string> LastNames = new List<string>();
        }
        public static List<ContactMessage> ContactMessages; //Contact Messages between players LostEmpire.GameLogic.Contact.ContactMessage

        public static Random Random = new Random(); //Random number generator

        public static int MaxVertexShaderConstants = 0; //Number of hardware supported vertex shader variables
        public static Version PixelShaderVersion; //Fullfeatures pixel version

        public static bool GameCreated = false;  //Indicates if a new game has been created or it was a loaded game
        #endregion

        public static InfluenceMap InfluenceMap;
        public static NewStarmapStuff.QuadTree QuadTree;

        /// <summary>
        /// Eleven entries, one more than maxPlayers; the inline numbers count colours from 1, not
        /// indices from 0.
        /// </summary>
        public static ConfigArray<Colour, PlayerColorIndexer, PlayerColors> PlayerColors = new ConfigArray<Colour, PlayerColorIndexer, PlayerColors>(
        new Colour(108, 108, 108),//Grey  1
        new Colour(239, 24, 20),  //Red
        new Colour(236, 55, 155), //Pink  3
        new Colour(155, 43, 219), //Purple
        new Colour(106, 226, 37), //Green 5
        new Colour(17, 106, 11), //Blue
        new Colour(55, 184, 225), //Skyblue 7
        new Colour(13, 66, 151),  //Darkblue
        new Colour(238, 234, 27), //Yellow 9
        new Colour(243, 140, 11), //Orange
        new Colour(97, 35, 14)); //Darkpurple 

        /// <summary>
        /// -1 means no fleet is selected; CurrentFleet then returns null because no fleet key is
        /// -1.
        /// </summary>
        public static int CurrentFleetIndex = -1;
        public static PlanetarySystem CurrentPlanetarySystem;
        public static int CurrentPlayerID = 0;
        public static float ZoomFactor = 1f;

        public static PlanetarySystem[] Stars;  //An array holding all the systems in the galaxy LostEmpire.GameLogic.PlanetarySystem

        public static GenerationParameters GalaxyParam; //Holds data about the galaxy stars etc

        public static System.Collections.Generic.Dictionary<int, Fleet> Fleets = new System.Collections.Generic.Dictionary<int, Fleet>();  //An array holding all the fleets in the galaxy and the orders they are under LostEmpire.GameLogic.Fleet

        public static List<int> DeletedFleetsIDThisRound = new List<int>();

        /// <summary>
        /// Placeholder single slot; ModInitiateLoad resets it to the same one-slot array on every
        /// load.
        /// </summary>
        public static Leader[] AllLeaders = new Leader[1];

        /// <summary>
        /// Sized to MaxTotalPlayers; unused slots stay null, so code that scans it has to skip
        /// nulls as the race lookups below do.
        /// </summary>
        public static Player[] players = new Player[modInitiate.MaxTotalPlayers]; //An array of LostEmpire.GameLogic.Player holding all the human and AI player settings

         //A dictionary of all the players that have not been defeated
        public static System.Collections.Generic.Dictionary<int, Player> ActivePlayers = new System.Collections.Generic.Dictionary<int, Player>();

         //A dictionary of all the minor race
        public static System.Collections.Generic.Dictionary<int, MinorRace> MinorRaces = new System.Collections.Generic.Dictionary<int, MinorRace>();

        public static ConfigArray<RaceDescription, RaceIndexer, Race> RaceDesc;  //An array holding all the race discription data for races LostEmpire.GameLogic.RaceDescription
        public static List<NewsItem> News = new List<NewsItem>(); //Holds the news items

        /// <summary>
        /// Eight flags, one per tracked form; a form index of 8 or more would fall outside the
        /// array.
        /// </summary>
        public static bool[] FirstTime = new bool[8]; //Array to check if any of the forms are open and if it is open for the first time

        public static List<string> Tips = new List<string>(); //Tips which is displayed on game start
     
        public static BattleCalculator BattleCalculator = new BattleCalculator(); //Battle calculator, calculates each battle round

        public static List<BattleRecorder> Battles = new List<BattleRecorder>(); //Used by player to view the battle that took place
        public static List<GroundBattle> GroundBattles = new List<GroundBattle>(); //Used by player to view the planetary invasion fleets

        public static ShipProperties ShipProperties = null; //Handles all the ship rendering methods and properties
        public static WeaponProperties WeaponProperties = null;  //Handles all the weapon rendering methods and properties
        public static ParticleSystem.ParticleSystem ParticleSystem = null; 
        public static Texture ParticleSystemTexture = null;

        public static bool InitialTutorialRunning { get; set; }

        public static bool VictoryScreenIsVisible { get; set; }

        //Load stuff from excel sheets
        public static void ModInitiateLoad()
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "modInitiate load - Start");
            try
            {
                modInitiate.Sciences = new Sciences(GameData.Language);
                HullClassInfo[] hullClassInfos = HullClassInfo.LoadHullClasses(GameData.GameSheets["DATA_SHIPS"]);

                // The array is sized to exactly the number of hull classes read from the sheet.
                modInitiate.Hullclasses = new ConfigArray<HullClassInfo, HullClassesIndexer, HullClasses>(hullClassInfos.Length);
                for (int i = 0; i < hullClassInfos.Length; i++ )
                {
                    modInitiate.Hullclasses[i] = hullClassInfos[i];
                }
                HullClassInfo.LoadWeaponSlotsInfo(GameData.GameSheets["DATA_SHIPS"]);
                Government.InitializeGovernments(GameData.GameSheets["DATA_ADMIN"]);
                Leader.ConfigLeaders = new CfgLeaders(GameData.GameSheets["DATA_ADMIN"], GameData.GameSheets["DATA_RACES"]);
                PlanetaryDefense.InitializePlanetaryDefenses(GameData.GameSheets["DATA_DEFENSE"]);
                SystemSettings.InitializeSystemtypes(GameData.GameSheets["DATA_SYSTEMS"]);

                LostEmpire.GameLogic.News.modNews.InitializeNews(GameData.NewsSheets["DATA_NEWS"]);

                DiplomaticMessage.InitializeMessageTexts();
                MinorRaceMessage.InitializeMessageTexts();

                // Sized for every player slot, but only races 0 to 5 are filled; higher indices
                // stay unset.
                RaceDesc = new ConfigArray<RaceDescription, RaceIndexer, Race>(modInitiate.MaxTotalPlayers);
                for (int i = 0; i < 6; i++)
                {
                    RaceDesc[i] = new RaceDescription((Race)i, GameData.GameSheets["DATA_RACES"], GameData.GameSheets["DATA_RaceBonus"], GameData.DiplomacySheets["DATA_RaceText"]);
                }

                InfluenceActions.LoadDipInfo(GameData.GameSheets["DATA_Diplomacy"]);
                MinorRace.InitializeMinorRaceInfo(GameData.GameSheets["DATA_MINORRACES"]);
                SciAreaDescriptions.LoadScienceAreaData(GameData.GameSheets["DATA_SciAreas"]);

                IconRenderer.InitializeIcons();
                Diplomaci.LoadAttitudesRelations(GameData.DiplomacySheets["DATA_Diplomacy"].Sections["Relation"]);
                Diplomaci.LoadAttitudesScore(GameData.DiplomacySheets["DATA_Diplomacy"].Sections["Empire"]);

                AllLeaders = new Leader[1];

            }

            catch (Exception E)
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "Error modInitiate load: " + E.Message + " " + E.StackTrace);
                throw;
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "modInitiate load - Done");
        }

        /// <summary>
        /// Returns the first non-null player of this race in slot order, or null if no such player
        /// exists.
        /// </summary>
        public static GameLogic.Immortals.Immortal EnaisPlayer
        {
            get
            {
                foreach (Player player in players)
                {
                    if (player != null && player.Race == Race.Enais)
                    {
                        return (GameLogic.Immortals.Immortal)player;
                    }
                }
                return null;
            }
        }
        public static GameLogic.Immortals.Immortal BythosPlayer
        {
            get
            {
                foreach (Player player in players)
                {
                    if (player != null && player.Race == Race.Bythos)
                    {
                        return (GameLogic.Immortals.Immortal)player;
                    }
                }
                return null;
            }
        }


        public static Fleet CurrentFleet
        {
            get
            {
                Fleet fleet;
                // TryGetValue is used so that a stale index left by a deleted fleet yields null
                // instead of throwing.
                if (Fleets.TryGetValue(CurrentFleetIndex, out fleet))
                {
                    return fleet;
                }
                return null;
            }
            set
            {
                if (value != null)
                    CurrentFleetIndex = value.Index;
                else
                    CurrentFleetIndex = -1;
            }
        }
        /// <summary>
        /// Does not check for null; it returns null if the current slot was never filled.
        /// </summary>
        public static Player CurrentPlayer { get { return modInitiate.players[CurrentPlayerID]; } }

        //DataElements:

        public static List<LostEmpire.LoadSave.DataElements.battleCalculator_BattleFinished_Data> battlesThisTurn = new List<LostEmpire.LoadSave.DataElements.battleCalculator_BattleFinished_Data>();
    }

}
