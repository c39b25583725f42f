using System;
using System.Collections.Generic;
using Oblato.GalaxyGeneration;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// What a new single player game is made of, as the start windows and the tutorial choose it:
    /// the human's race and name, the computer players (race, name, difficulty; colours start with
    /// the human's), the galaxy and the victory conditions.
    /// </summary>
    class SinglePlayerGameCreationInfo
    {
        public readonly Race PlayerRace;
        public readonly string PlayerName;
        public readonly List<Race> Races;
        public readonly List<string> PlayerNames;
        public readonly List<Difficulties> Difficulties;
        public readonly List<PlayerColors> Colors;
        public readonly GenerationParameters GalaxyParameters;
        public readonly Galaxy Galaxy;
        public readonly Dictionary<VictoryCondition, bool> VictoryConditions;
        public readonly bool IsTutorial;

        public SinglePlayerGameCreationInfo(Race playerRace, string playerName, List<Race> races, List<string> playerNames,
            List<Difficulties> difficulties, List<PlayerColors> colors, GenerationParameters galaxyParameters, Galaxy galaxy,
            Dictionary<VictoryCondition, bool> victoryConditions, bool isTutorial)
        {
            PlayerRace = playerRace;
            PlayerName = playerName;
            Races = races;
            PlayerNames = playerNames;
            Difficulties = difficulties;
            Colors = colors;
            GalaxyParameters = galaxyParameters;
            Galaxy = galaxy;
            VictoryConditions = victoryConditions;
            IsTutorial = isTutorial;
        }
    }

    /// <summary>
    /// What a new network game is made of; the host sends it to every player with the galaxy:
    /// this machine's player number, the players, the galaxy and the victory conditions.
    /// </summary>
    [Serializable]
    class MultiPlayerGameCreationInfo
    {
        public readonly int LocalPlayerNo;
        public readonly List<PlayerStartupInfo> Players;
        public readonly GenerationParameters GalaxyParameters;
        public readonly Galaxy Galaxy;
        public readonly Dictionary<VictoryCondition, bool> VictoryConditions;

        public MultiPlayerGameCreationInfo(int localPlayerNo, List<PlayerStartupInfo> players, GenerationParameters galaxyParameters,
            Galaxy galaxy, Dictionary<VictoryCondition, bool> victoryConditions)
        {
            LocalPlayerNo = localPlayerNo;
            Players = players;
            GalaxyParameters = galaxyParameters;
            Galaxy = galaxy;
            VictoryConditions = victoryConditions;
        }
    }
}
