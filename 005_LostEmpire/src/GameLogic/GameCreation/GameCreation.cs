using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.DirectX;
using Oblato.GalaxyGeneration;
using Pollux.MDXEngine;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Stories;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.LoadSave;
using LostEmpire.Network.LostEmpireCommands;
using LostEmpire.Network.PlayerCommands;
using LostEmpire.NewStarmapStuff;
using LostEmpire.Battleview;
using GalaxySystemTypes = Oblato.GalaxyGeneration.SystemTypes;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Starts a game: builds a new world from the new-game windows' choices, or restores a saved
    /// one, fills modInitiate and hands the game to the starmap. DestroyGameData undoes it.
    /// Player slots: the empires take 0 to maxPlayers - 1 in the order they were chosen, the minor
    /// races their MinorRaceInfo ids (10 to 37), the two Immortals the last two slots.
    /// </summary>
    static class GameCreation
    {
        public const int EnaisIndex = modInitiate.MaxTotalPlayers - 2;
        public const int BythosIndex = modInitiate.MaxTotalPlayers - 1;

        /// <summary>
        /// One empire of a new game, in slot order.
        /// </summary>
        private class EmpireSetup
        {
            public Race Race;
            public string Name;
            public PlayerType Type;
            public Difficulties Difficulty;
            public PlayerColors Color;

            public EmpireSetup(Race race, string name, PlayerType type, Difficulties difficulty, PlayerColors color)
            {
                Race = race;
                Name = name;
                Type = type;
                Difficulty = difficulty;
                Color = color;
            }
        }

        #region Starting a game

        /// <summary>
        /// Quick, custom and tutorial games: the human takes slot 0, the computer opponents follow
        /// in the order of the info's lists.
        /// </summary>
        public static void StartSinglePlayer(SinglePlayerGameCreationInfo info, Framework framework)
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.loading_NewLoadingEvent, loadingEvents.singlePlayerLoadStarted);
            CreateSinglePlayerGame(info);
            HandToStarmap(framework);
        }

        internal static void CreateSinglePlayerGame(SinglePlayerGameCreationInfo info)
        {
            GameData.GameMode = GameModes.singlePlayer;
            List<EmpireSetup> empires = new List<EmpireSetup>();
            // Colours hold the human's first; a list shorter than the players falls back to the
            // race's default colour.
            empires.Add(new EmpireSetup(info.PlayerRace, info.PlayerName, PlayerType.Human, Difficulties.Normal,
                ColourAt(info.Colors, 0, info.PlayerRace)));
            for (int i = 0; i < info.Races.Count; i++)
            {
                string name = i < info.Names.Count ? info.Names[i] : modInitiate.RaceDesc[info.Races[i]].Name;
                Difficulties difficulty = i < info.Difficulties.Count ? info.Difficulties[i] : Difficulties.Normal;
                empires.Add(new EmpireSetup(info.Races[i], name, PlayerType.AI, difficulty, ColourAt(info.Colors, i + 1, info.Races[i])));
            }
            CreateGame(empires, info.GalaxyParameters, info.Galaxy, info.VictoryConditions, 0, info.Tutorial);
        }

        /// <summary>
        /// The host builds the world from the lobby's slots, sends it to the clients as a saved
        /// game with the creation info, and starts playing.
        /// </summary>
        public static void StartGameMultiPlayerHost(MultiPlayerGameCreationInfo info, Framework framework)
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.loading_NewLoadingEvent, loadingEvents.networkLoading);
            CreateMultiPlayerGame(info);

            MemoryStream stream = new MemoryStream();
            LoadSaveGame.Save(stream, false, false);
            GameData.networkManager.networkHandlerClient.sendCommand(new command_LostEmpireHostStartGameLoadDone(stream.ToArray(), info));

            HandToStarmap(framework);
        }

        internal static void CreateMultiPlayerGame(MultiPlayerGameCreationInfo info)
        {
            GameData.GameMode = GameModes.network;
            // A slot's index is its player's index, the number the server stamps on its turns;
            // open and closed slots stay empty.
            List<EmpireSetup> empires = new List<EmpireSetup>();
            for (int slot = 0; slot < info.PlayerList.Count && slot < modInitiate.maxPlayers; slot++)
            {
                PlayerStartupInfo startup = info.PlayerList[slot];
                EmpireSetup setup = null;
                if (startup.playerType == PlayerStartupInfo.PlayerType.Player)
                {
                    setup = new EmpireSetup(startup.chosenRace, startup.playerName, PlayerType.Human, Difficulties.Normal, startup.color);
                }
                else if (PlayerStartupInfo.isAI(startup.playerType))
                {
                    string name = startup.playerName != "" ? startup.playerName : modInitiate.RaceDesc[startup.chosenRace].Name;
                    setup = new EmpireSetup(startup.chosenRace, name, PlayerType.AI, DifficultyOf(startup.playerType), startup.color);
                }
                empires.Add(setup);
            }
            CreateGame(empires, info.GalaxyParameters, info.Galaxy, info.VictoryConditions, info.localPlayerNo, false);
            GameData.networkManager.playerCommandsManager = new PlayerCommandsManager();
        }

        /// <summary>
        /// A client plays the world the host sent, as its own slot.
        /// </summary>
        public static void StartGameMultiPlayerClient(MultiPlayerGameCreationInfo info, StoredGameData gameData, Framework framework)
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.loading_NewLoadingEvent, loadingEvents.networkLoading);
            JoinMultiPlayerGame(info, gameData);
            HandToStarmap(framework);
        }

        internal static void JoinMultiPlayerGame(MultiPlayerGameCreationInfo info, StoredGameData gameData)
        {
            GameData.GameMode = GameModes.network;
            RestoreGame(gameData);
            // The world was saved as the host's game: the view and the missions are this
            // client's own.
            modGam.InitNextTurnsVariablesFromSavedGame(info.localPlayerNo);
            modInitiate.MissionManager = new MissionManager();
            modNews.FindThisTurnsNewsItems();
            GameData.networkManager.playerCommandsManager = new PlayerCommandsManager();
        }

        /// <summary>
        /// Restores a saved single player game (from the menu or in game).
        /// </summary>
        public static void LoadGame(StoredGameData gameData)
        {
            GameData.GameMode = GameModes.singlePlayer;
            RestoreGame(gameData);
            // The missions again, now that the empires are active: the human's quests are its own.
            modInitiate.MissionManager = new MissionManager(gameData.MissionManager_Info.data);
            modNews.FindThisTurnsNewsItems();
        }

        /// <summary>
        /// Undoes a game, so the next one starts from nothing: the world, the players, the turn
        /// and the in-game event listeners go.
        /// </summary>
        public static void DestroyGameData()
        {
            modInitiate.GameCreated = false;
            // In-game listeners (starmap, windows, tutorials, player commands) are registered
            // through Register; the menus and the network through RegisterNoReset.
            GameEventsManager.Instance.Reset();

            modInitiate.players = new Player[modInitiate.MaxTotalPlayers];
            modInitiate.ActivePlayers = new Dictionary<int, Player>();
            modInitiate.MinorRaces = new Dictionary<int, MinorRace>();
            modInitiate.Fleets = new Dictionary<int, Fleet>();
            modInitiate.DeletedFleetsIDThisRound.Clear();
            modInitiate.Stars = new PlanetarySystem[0];
            modInitiate.InitializeNumberOfSystems(0);
            modInitiate.QuadTree = null;
            modInitiate.InfluenceMap = null;
            modInitiate.GalaxyParam = null;
            modInitiate.News = new List<NewsItem>();
            modNews.CurrentNewsItems.Clear();
            modInitiate.Battles = new List<BattleRecorder>();
            modInitiate.GroundBattles = new List<GroundBattle>();
            modInitiate.battlesThisTurn.Clear();
            modInitiate.ContactMessages = new List<ContactMessage>();
            modInitiate.AllLeaders = new Leader[1];
            modInitiate.MissionManager = null;
            Mission.DestroyGameData();
            modInitiate.VictoryConditionManager = null;
            modInitiate.TurnNo = 0;
            modInitiate.CurrentPlayerID = 0;
            modInitiate.CurrentFleetIndex = -1;
            modInitiate.CurrentPlanetarySystem = null;
            modInitiate.InitialTutorialRunning = false;
            modInitiate.VictoryScreenIsVisible = false;
            GameData.tutorialManager = null;
            if (GameData.networkManager != null)
                GameData.networkManager.playerCommandsManager = null;
            // The AI remembers whether it has had its first turn.
            AIcontroller2.AIController = new clsAIMain();
        }

        /// <summary>
        /// The colour an empire of this race wears unless the player picks another.
        /// </summary>
        public static PlayerColors GetDefaultRaceColour(Race race)
        {
            switch (race)
            {
                case Race.Human: return PlayerColors.DarkBlue;
                case Race.Triton: return PlayerColors.LightBlue;
                case Race.Horde: return PlayerColors.Red;
                case Race.Megalanian: return PlayerColors.Yellow;
                case Race.CrystalSpirit: return PlayerColors.Purple;
                case Race.Alkith: return PlayerColors.LightGreen;
                case Race.Enais: return PlayerColors.Orange;
                case Race.Bythos: return PlayerColors.Brown;
                default: return PlayerColors.Grey;
            }
        }

        #endregion

        #region Shared steps

        private static PlayerColors ColourAt(List<PlayerColors> colors, int index, Race race)
        {
            if (colors != null && index < colors.Count)
                return colors[index];
            return GetDefaultRaceColour(race);
        }

        private static Difficulties DifficultyOf(PlayerStartupInfo.PlayerType type)
        {
            switch (type)
            {
                case PlayerStartupInfo.PlayerType.AIVeryEasy: return Difficulties.VeryEasy;
                case PlayerStartupInfo.PlayerType.AIEasy: return Difficulties.Easy;
                case PlayerStartupInfo.PlayerType.AIHard: return Difficulties.Hard;
                case PlayerStartupInfo.PlayerType.AIVeryHard: return Difficulties.VeryHard;
                default: return Difficulties.Normal;
            }
        }

        /// <summary>
        /// Leaves the game in the shape a loaded one has, the way MainMenuState's load does:
        /// a starmap that has run LoadGame, pushed by MainMenuState.
        /// </summary>
        private static void HandToStarmap(Framework framework)
        {
            NewStarmap starmap = new NewStarmap(framework);
            starmap.LoadGame();
            GameEventsManager.Instance.RaiseEvent(GameEvents.loading_NewLoadingEvent, loadingEvents.loadDone);
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_pushGameState, starmap);
        }

        /// <summary>
        /// The quad tree covers the galaxy with room around it for fleets flying at its rim.
        /// </summary>
        private static NewStarmapStuff.QuadTree CreateQuadTree(GenerationParameters param)
        {
            float halfWidth = param.width * 0.75f + 1000f;
            float halfHeight = param.height * 0.75f + 1000f;
            return new NewStarmapStuff.QuadTree(new Vector3(-halfWidth, -1000f, -halfHeight), new Vector3(halfWidth, 1000f, halfHeight), 4);
        }

        /// <summary>
        /// Loads a stored game into modInitiate (the stars and fleets go into a quad tree made for
        /// the stored galaxy) and rebuilds what is not stored.
        /// </summary>
        private static void RestoreGame(StoredGameData gameData)
        {
            DestroyGameData();
            AddImmortalRaceDescriptions();
            modInitiate.QuadTree = CreateQuadTree(gameData.Universe.gParams);
            gameData.writeDataToGame();
            // The empires that are still alive are the active players; their AI takes up its
            // stored states once every empire and relation exists.
            foreach (Player player in modInitiate.players)
            {
                if (player != null && (player.Active == PlayerType.Human || player.Active == PlayerType.AI)
                    && !modInitiate.ActivePlayers.ContainsKey(player.Index))
                {
                    modInitiate.ActivePlayers.Add(player.Index, player);
                    player.InitializeAIAfterLoad();
                }
            }
            modInitiate.InfluenceMap = new InfluenceMap();
            modInitiate.GameCreated = true;
        }

        /// <summary>
        /// The Immortals' and the minor races' descriptions stand in RaceDesc beside the playable
        /// races', where a loaded player looks its race up (and a new minor race its name).
        /// </summary>
        private static void AddImmortalRaceDescriptions()
        {
            if (modInitiate.RaceDesc[Race.Enais] == null)
                modInitiate.RaceDesc[Race.Enais] = RaceDescription.EnaisRaceDescription;
            if (modInitiate.RaceDesc[Race.Bythos] == null)
                modInitiate.RaceDesc[Race.Bythos] = RaceDescription.BythosRaceDescription;
            foreach (KeyValuePair<int, MinorRaceInfo> minor in MinorRace.MinorRaceInfo)
            {
                if (modInitiate.RaceDesc[minor.Value.Race] != null)
                    continue;
                modInitiate.RaceDesc[minor.Value.Race] = RaceDescription.EmptyDescription;
                modInitiate.RaceDesc[minor.Value.Race].Name = minor.Value.Name;
                modInitiate.RaceDesc[minor.Value.Race] = RaceDescription.MinorRaceDestription(minor.Value, "Sceen" + minor.Key.ToString("00"));
            }
        }

        #endregion

        #region Creating a world

        private static void CreateGame(List<EmpireSetup> empires, GenerationParameters param, Galaxy galaxy,
            Dictionary<VictoryCondition, bool> victoryConditions, int localPlayer, bool tutorial)
        {
            DestroyGameData();
            AddImmortalRaceDescriptions();
            Random random = modInitiate.Random;

            modInitiate.GalaxyParam = param;
            modInitiate.QuadTree = CreateQuadTree(param);
            CreateStars(galaxy, random);

            // Start systems as the generator placed them.
            List<PlanetarySystem> empireHomes = new List<PlanetarySystem>();
            List<KeyValuePair<PlanetarySystem, int>> minorHomes = new List<KeyValuePair<PlanetarySystem, int>>();
            List<PlanetarySystem> immortalHomes = new List<PlanetarySystem>();
            for (int i = 0; i < galaxy.systems.Count; i++)
            {
                GalaxySystem gs = galaxy.systems[i];
                if (gs.Type != GalaxySystemTypes.Owned)
                    continue;
                if (gs.OwnerType == GenerationPlayerTypes.Player)
                    empireHomes.Add(modInitiate.Stars[i]);
                else if (gs.OwnerType == GenerationPlayerTypes.Immortal)
                    immortalHomes.Add(modInitiate.Stars[i]);
                else
                    minorHomes.Add(new KeyValuePair<PlanetarySystem, int>(modInitiate.Stars[i], (int)gs.OwnerType - (int)GenerationPlayerTypes.MinorRaceLvl0));
            }

            // Empires first: the Immortals and the minor races take their stand towards them.
            int homeNo = 0;
            for (int slot = 0; slot < empires.Count; slot++)
            {
                if (empires[slot] == null)
                    continue;
                PlanetarySystem home = homeNo < empireHomes.Count ? empireHomes[homeNo] : FindFreeSystem(random);
                homeNo++;
                CreateEmpire(slot, empires[slot], home);
            }
            CreateDiplomaticRelations();

            CreateImmortal(EnaisIndex, Race.Enais, immortalHomes.Count > 0 ? immortalHomes[0] : FindFreeSystem(random));
            CreateImmortal(BythosIndex, Race.Bythos, immortalHomes.Count > 1 ? immortalHomes[1] : FindFreeSystem(random));

            List<int> freeMinorIds = new List<int>(MinorRace.MinorRaceInfo.Keys);
            foreach (KeyValuePair<PlanetarySystem, int> minorHome in minorHomes)
            {
                if (freeMinorIds.Count == 0)
                    break;
                if (minorHome.Key.Owner != null)
                    continue;
                int id = TakeMinorRaceId(freeMinorIds, minorHome.Value, random);
                CreateMinorRace(id, minorHome.Key);
            }
            PlaceArtifacts(random);

            modInitiate.VictoryConditionManager = new VictoryConditionManager();
            modInitiate.VictoryConditionManager.SetVictoryConditions(Condition(victoryConditions, VictoryCondition.Transcendence),
                Condition(victoryConditions, VictoryCondition.Domination), Condition(victoryConditions, VictoryCondition.Elimination),
                Condition(victoryConditions, VictoryCondition.Economy), Condition(victoryConditions, VictoryCondition.Research),
                Condition(victoryConditions, VictoryCondition.CapitalDefeat));

            modInitiate.CurrentPlayerID = localPlayer;
            modInitiate.MissionManager = new MissionManager();
            GameData.tutorialManager = new TutorialManager(GameData.tutorialSheets["DATA_TUTORIALS"]);
            if (tutorial)
                GameData.tutorialManager.EnableTutorial();
            modInitiate.InfluenceMap = new InfluenceMap();
            modInitiate.TurnNo = 0;
            modGam.InitNextTurnsVariablesFromSavedGame(localPlayer);
            modInitiate.GameCreated = true;
        }

        /// <summary>
        /// Each artifact story of the story sheet, major and minor, lies in a random system nobody
        /// holds, one to a system: the first empire's fleet there finds it (modTurnCalc).
        /// </summary>
        private static void PlaceArtifacts(Random random)
        {
            List<PlanetarySystem> free = new List<PlanetarySystem>(modInitiate.Stars).FindAll(delegate(PlanetarySystem star) { return star.Owner == null; });
            foreach (storyTypes type in new storyTypes[] { storyTypes.majorArtifacts, storyTypes.minorArtifacst })
            {
                // The race counts for race stories only.
                foreach (int id in GameData.storyManager.getStories(type, Race.Human).Keys)
                {
                    if (free.Count == 0)
                        return;
                    PlanetarySystem star = free[random.Next(free.Count)];
                    free.Remove(star);
                    star.storyID = id;
                    star.storyType = (int)type;
                }
            }
        }

        private static bool Condition(Dictionary<VictoryCondition, bool> conditions, VictoryCondition condition)
        {
            bool on;
            return conditions != null && conditions.TryGetValue(condition, out on) && on;
        }

        /// <summary>
        /// One PlanetarySystem per generated system, on the map plane (the galaxy's Y is the map's
        /// Z), with its sun, planets and resources rolled.
        /// </summary>
        private static void CreateStars(Galaxy galaxy, Random random)
        {
            modInitiate.InitializeNumberOfSystems(galaxy.systems.Count);
            modInitiate.Stars = new PlanetarySystem[galaxy.systems.Count];
            Dictionary<string, bool> names = new Dictionary<string, bool>();
            for (int i = 0; i < galaxy.systems.Count; i++)
            {
                PlanetarySystem star = new PlanetarySystem(i);
                Vector2 position = galaxy.systems[i].Position;
                star.Position = new Vector3(position.X, 0, position.Y);
                star.Name = NewSystemName(random, names);
                RollSystem(star, random);
                modInitiate.Stars[i] = star;
                modInitiate.QuadTree.InsertVolume(star);
            }
        }

        private static readonly string[] nameStarts = { "Al", "Be", "Cor", "Da", "El", "Fa", "Gal", "Hy", "Ir", "Ka", "Lu", "Mir", "No", "Or", "Pra", "Qu", "Ri", "Sol", "Tau", "Ul", "Ve", "Xe", "Yr", "Zan" };
        private static readonly string[] nameMiddles = { "", "a", "e", "i", "o", "u", "ar", "en", "il", "on", "ur", "ash", "eth" };
        private static readonly string[] nameEnds = { "ris", "nus", "tara", "don", "lia", "mos", "rion", "ka", "th", "vex", "lon", "dra", "sis", "x" };

        private static string NewSystemName(Random random, Dictionary<string, bool> names)
        {
            string name;
            int tries = 0;
            do
            {
                name = nameStarts[random.Next(nameStarts.Length)] + nameMiddles[random.Next(nameMiddles.Length)] + nameEnds[random.Next(nameEnds.Length)];
                // Once the short names run low, a number tells systems apart.
                if (++tries > 20)
                    name += " " + (tries - 20);
            }
            while (names.ContainsKey(name));
            names[name] = true;
            return name;
        }

        /// <summary>
        /// Sun type 0-5, one to MaxPlanets planets of size 10-100; types below MaxPlanetTypes are
        /// rocky worlds, 12 and 14 ringed giants. The main planet is the largest rocky one. Hotter
        /// suns give warmer systems; resources follow the planets' size.
        /// </summary>
        private static void RollSystem(PlanetarySystem star, Random random)
        {
            star.SunType = random.Next(6);
            star.Brightness = random.Next(1, 11);
            star.PlanetCount = random.Next(1, modInitiate.MaxPlanets + 1);
            star.PlanetType = new int[star.PlanetCount];
            star.PlanetSize = new int[star.PlanetCount];
            int totalSize = 0;
            star.MainPlanet = 0;
            for (int p = 0; p < star.PlanetCount; p++)
            {
                int type = random.Next(modInitiate.MaxPlanetTypes + 2);
                if (type >= modInitiate.MaxPlanetTypes)
                    type = type == modInitiate.MaxPlanetTypes ? modInitiate.PlanetTypeWithRings2 : modInitiate.PlanetTypeWithRings1;
                star.PlanetType[p] = type;
                star.PlanetSize[p] = random.Next(10, 101);
                totalSize += star.PlanetSize[p];
                if (IsRocky(star, p) && (!IsRocky(star, star.MainPlanet) || star.PlanetSize[p] > star.PlanetSize[star.MainPlanet]))
                    star.MainPlanet = p;
            }
            star.AverageTemperature = Math.Max(RaceDescription.MinTemp, Math.Min(RaceDescription.MaxTemp, (star.SunType - 2.5f) * 50f + random.Next(-60, 61)));
            int mainSize = star.PlanetSize[star.MainPlanet];
            star.AgricultureArea = (int)(mainSize * (0.5 + random.NextDouble()));
            star.MineralDensity = (int)(totalSize / star.PlanetCount * (0.5 + random.NextDouble()));
            star.ConstructionMaterials = (int)(totalSize / star.PlanetCount * (0.3 + random.NextDouble()));
            star.TradeGoods = (int)(mainSize * (0.2 + random.NextDouble()));
            star.SpaceForBioSpheres = star.CalcSpaceForBioshperes();
        }

        private static bool IsRocky(PlanetarySystem star, int planet)
        {
            return star.PlanetType[planet] < modInitiate.MaxPlanetTypes;
        }

        /// <summary>
        /// A free system for a player the galaxy has no start position for: the one farthest from
        /// every owned system.
        /// </summary>
        private static PlanetarySystem FindFreeSystem(Random random)
        {
            PlanetarySystem best = null;
            float bestDistance = -1;
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                if (star.Owner != null)
                    continue;
                float nearest = float.MaxValue;
                foreach (PlanetarySystem owned in modInitiate.Stars)
                {
                    if (owned.Owner != null)
                        nearest = Math.Min(nearest, modGam.CalcDistSquared(star.X, star.Y, owned.X, owned.Y));
                }
                if (nearest > bestDistance)
                {
                    bestDistance = nearest;
                    best = star;
                }
            }
            if (best == null)
                throw new InvalidOperationException("The galaxy has no free system left for a player.");
            return best;
        }

        /// <summary>
        /// Makes a home world of the system: a rocky main planet the owner can live on, colonized
        /// with the race's start population and built up halfway.
        /// </summary>
        private static void SettleCapital(Player player, PlanetarySystem home, int population)
        {
            if (!IsRocky(home, home.MainPlanet))
                home.PlanetType[home.MainPlanet] = 0;
            home.PlanetSize[home.MainPlanet] = Math.Max(home.PlanetSize[home.MainPlanet], 80);
            home.AgricultureArea = Math.Max(home.AgricultureArea, home.PlanetSize[home.MainPlanet]);
            home.MineralDensity = Math.Max(home.MineralDensity, home.PlanetSize[home.MainPlanet]);
            home.ConstructionMaterials = Math.Max(home.ConstructionMaterials, home.PlanetSize[home.MainPlanet]);
            home.TradeGoods = Math.Max(home.TradeGoods, home.PlanetSize[home.MainPlanet] / 2);
            home.SpaceForBioSpheres = home.CalcSpaceForBioshperes();
            if (player.RaceDescription != null && (player.Active == PlayerType.Human || player.Active == PlayerType.AI))
                home.AverageTemperature = player.RaceDescription.PreferredTemperature;

            home.Colonize(player);
            home.SystemType = SystemTypes.Capital;
            player.capitalIndex = home.Index;
            home.Population = Math.Max(1, population);
            home.Farms = home.MaxFarms() / 2;
            home.Mines = home.MaxMines() / 2;
            home.SpaceYards = home.MaxSpaceYards() / 2;
            home.TradePorts = home.MaxTradePorts() / 2;
            home.Biospheres = home.MaxBiospheres() / 2;
        }

        /// <summary>
        /// An empire: its capital, its first designs (scout, small and large colony ship), its
        /// first fleets (two scouts and a colony ship) and its start leaders.
        /// </summary>
        private static void CreateEmpire(int index, EmpireSetup setup, PlanetarySystem home)
        {
            Player player = new Player(index, modInitiate.Sciences, modInitiate.RaceDesc[setup.Race]);
            modInitiate.players[index] = player;
            player.Name = setup.Name;
            player.Race = setup.Race;
            player.Active = setup.Type;
            player.Difficulty = setup.Difficulty;
            player.Color = setup.Color;
            if (!modInitiate.ActivePlayers.ContainsKey(index))
                modInitiate.ActivePlayers.Add(index, player);
            // An empire starts at peace; from there its AI picks its strategy (HighLevelAI).
            player.WarSM.ChangeState(AI.StateMachine.States.PeaceState.GetInstance(index));

            SettleCapital(player, home, player.RaceDescription.StartPopulation);

            HullDesign scout = new HullDesign(HullClasses.Scout, index);
            scout.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = scout.HullClassInfo.MinHullSize;
            scout.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            scout.Name = LanguageData.GetScoutDesignName(GameData.Language);
            player.HullDesigns.AddHullDesign(scout);

            HullDesign smallColony = new HullDesign(HullClasses.Colonyship, index);
            smallColony.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = smallColony.HullClassInfo.MinHullSize;
            smallColony.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            smallColony.HullEquipment[Sci_HullEquipment.ColonizationModule].NumberOfItemsInstalled = 1;
            smallColony.Name = LanguageData.GetSmallCononyShipDesignName(GameData.Language);
            player.HullDesigns.AddHullDesign(smallColony);

            HullDesign largeColony = new HullDesign(HullClasses.Colonyship, index);
            largeColony.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = largeColony.HullClassInfo.MaxHullSize;
            largeColony.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            largeColony.HullEquipment[Sci_HullEquipment.ColonizationModule].NumberOfItemsInstalled = 2;
            largeColony.Name = LanguageData.GetLargeCononyShipDesignName(GameData.Language);
            player.HullDesigns.AddHullDesign(largeColony);
            // The hull size research its first fleets are built with (the build window offers a
            // hull class only from its smallest hull size on).
            player.SciHullEquip[Sci_HullEquipment.HullSize].InitializeLevel(smallColony.HullClassInfo.MinHullSize);

            CreateStartFleet(player, home, FleetType.Explore, scout, 1);
            CreateStartFleet(player, home, FleetType.Explore, scout, 1);
            CreateStartFleet(player, home, FleetType.Colonize, smallColony, 1);
            for (int i = 0; i < Leader.ConfigLeaders.StartLeaders; i++)
                Leader.CreateLeader(index, false);
        }

        private static Fleet CreateStartFleet(Player owner, PlanetarySystem home, FleetType type, HullDesign design, int ships)
        {
            Fleet fleet = Fleet.CreateFleet(owner.Index);
            for (int i = 0; i < ships; i++)
            {
                fleet.AddShip(new Ship(design, owner.Index));
            }
            fleet.FleetType = type;
            fleet.Position = home.GetNewFleetPosition();
            return fleet;
        }

        /// <summary>
        /// Each pair of empires shares one relation object, as a loaded game has.
        /// </summary>
        private static void CreateDiplomaticRelations()
        {
            foreach (Player a in modInitiate.ActivePlayers.Values)
            {
                foreach (Player b in modInitiate.ActivePlayers.Values)
                {
                    if (a.Index < b.Index)
                    {
                        DiplomaticRelation relation = new DiplomaticRelation(a.Index, b.Index);
                        a.Diplomacy.InitializeDiplomaticRelation(relation, b.Index);
                        b.Diplomacy.InitializeDiplomaticRelation(relation, a.Index);
                    }
                }
            }
        }

        private static void CreateImmortal(int index, Race race, PlanetarySystem home)
        {
            Immortal immortal = new Immortal(index, modInitiate.Sciences, modInitiate.RaceDesc[race]);
            modInitiate.players[index] = immortal;
            immortal.Race = race;
            immortal.Name = race.ToString();
            immortal.Active = race == Race.Enais ? PlayerType.Enais : PlayerType.Bythos;
            immortal.Color = GetDefaultRaceColour(race);
            immortal.RaceDescription.Name = "Eonian";
            SettleCapital(immortal, home, 100);
            immortal.CreateShipDesigns(false);
            immortal.CreateInitialFleet();
        }

        /// <summary>
        /// An unused minor race of the power level the generator placed, or any unused one.
        /// </summary>
        private static int TakeMinorRaceId(List<int> freeIds, int powerLevel, Random random)
        {
            List<int> candidates = freeIds.FindAll(delegate(int id) { return MinorRace.MinorRaceInfo[id].PL == powerLevel; });
            if (candidates.Count == 0)
                candidates = freeIds;
            int chosen = candidates[random.Next(candidates.Count)];
            freeIds.Remove(chosen);
            return chosen;
        }

        /// <summary>
        /// A minor race holds its home and the nearest free systems up to a count between its
        /// power level's MinSystems and MaxSystems, has a design for each of its four hull
        /// classes and a home fleet sized by the power level's shares (ships per system).
        /// </summary>
        private static void CreateMinorRace(int id, PlanetarySystem home)
        {
            MinorRaceInfo info = MinorRace.MinorRaceInfo[id];
            MinorRace minor = new MinorRace(id, modInitiate.Sciences, RaceDescription.MinorRaceDestription(info, "Sceen" + id.ToString("00")));
            modInitiate.players[id] = minor;
            modInitiate.MinorRaces.Add(id, minor);
            minor.Race = info.Race;
            minor.Active = PlayerType.MinorRace;
            minor.Color = PlayerColors.Grey;
            SettleCapital(minor, home, 50 + 25 * info.PL);

            int systems = modInitiate.Random.Next(info.PowerLevel.MinSystems, Math.Max(info.PowerLevel.MinSystems, info.PowerLevel.MaxSystems) + 1);
            List<PlanetarySystem> near = new List<PlanetarySystem>();
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                if (star.Owner == null)
                    near.Add(star);
            }
            near.Sort(delegate(PlanetarySystem a, PlanetarySystem b)
            {
                return modGam.CalcDistSquared(home.X, home.Y, a.X, a.Y).CompareTo(modGam.CalcDistSquared(home.X, home.Y, b.X, b.Y));
            });
            for (int i = 0; i < systems - 1 && i < near.Count; i++)
            {
                near[i].Colonize(minor);
                near[i].Population = 10 + 10 * info.PL;
            }

            // Its designs take the largest hull its hull size research allows: the cruiser's smallest
            // and one more per power level.
            minor.SciHullEquip[Sci_HullEquipment.HullSize].InitializeLevel(modInitiate.Hullclasses[HullClasses.Cruiser].MinHullSize + info.PL);
            Dictionary<HullClasses, float> shares = new Dictionary<HullClasses, float>();
            shares[HullClasses.Patrol] = info.PowerLevel.Patrols;
            shares[HullClasses.Frigate] = info.PowerLevel.Frigates;
            shares[HullClasses.Destroyer] = info.PowerLevel.Destroyers;
            shares[HullClasses.Cruiser] = info.PowerLevel.Cruisers;
            Fleet fleet = null;
            foreach (KeyValuePair<HullClasses, float> share in shares)
            {
                HullDesign design = MinorRaceShipDesign.CreateHullDesign(share.Key, MinorRaceShipRoles.Attacker, minor);
                minor.HullDesigns.AddHullDesign(design);
                int count = (int)Math.Round(share.Value * minor.ColonizedSystems.Count);
                for (int i = 0; i < count; i++)
                {
                    if (fleet == null)
                    {
                        fleet = Fleet.CreateFleet(id);
                        fleet.Position = home.GetNewFleetPosition();
                    }
                    Ship ship = new Ship(design, id);
                    ship.Role = Role.Wolf;
                    fleet.AddShip(ship);
                }
            }
        }

        #endregion
    }
}
