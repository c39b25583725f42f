using System;
using System.Collections.Generic;
using Oblato.GalaxyGeneration;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// What the new-game windows chose for a single player game: the human's race and name, the
    /// computer opponents (races, names and difficulties index-aligned), the colours (the human's
    /// first, then one per opponent), the galaxy and the victory conditions.
    /// </summary>
    class SinglePlayerGameCreationInfo
    {
        public Race PlayerRace;
        public string PlayerName;
        public List<Race> Races;
        public List<string> Names;
        public List<Difficulties> Difficulties;
        public List<PlayerColors> Colors;
        public GenerationParameters GalaxyParameters;
        public Galaxy Galaxy;
        public Dictionary<VictoryCondition, bool> VictoryConditions;
        public bool Tutorial;

        public SinglePlayerGameCreationInfo(Race playerRace, string playerName, List<Race> races, List<string> names,
            List<Difficulties> difficulties, List<PlayerColors> colors, GenerationParameters galaxyParameters,
            Galaxy galaxy, Dictionary<VictoryCondition, bool> victoryConditions, bool tutorial)
        {
            PlayerRace = playerRace;
            PlayerName = playerName;
            Races = races;
            Names = names;
            Difficulties = difficulties;
            Colors = colors;
            GalaxyParameters = galaxyParameters;
            Galaxy = galaxy;
            VictoryConditions = victoryConditions;
            Tutorial = tutorial;
        }
    }
}
