/*
 * Scores every human and AI player each turn from weights in the DATA_Victory sheet, ranks them,
 * and raises a game victory or defeat event through GameEventsManager when an enabled victory
 * condition is met. TurnUpdate drives this: it rebuilds the score list, checks elimination, and
 * after a configured number of turns tries domination, economy, research and time limit in that
 * order, stopping at the first that fires. Transcendence is checked separately, when
 * ImmortalIsDead reports an immortal killed by the current player. The enabled flags and the
 * global disable switch are saved by CreateData and restored by the VictoryData constructor.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.Science;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.SerializationHelpers;
using ExcelLoader;


namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Manages all the victory and game ending logic.
    /// </summary>
    class VictoryConditionManager
    {
        /// <summary>
        /// One flag per VictoryCondition value; reading a value that was never set throws, so both
        /// constructors fill every value after Init.
        /// </summary>
        private Dictionary<VictoryCondition, bool> victoryConditions;
        /// <summary>
        /// Ordered by descending total score after the last TurnUpdate; empty before it.
        /// </summary>
        private List<PlayerScore> sortedPlayerScores;

        private bool victoryConditionsDisabled;

        /// <summary>
        /// Turn number at which the time limit is reached, read from the sheet's default column.
        /// </summary>
        private int TimeLimitTurnCap;

        // Balancing values
        private int TurnsBeforeVictoryCheck;
        /// <summary>
        /// A whole-number percentage, divided by 100 when compared with score shares: 60 means a
        /// share above 0.6.
        /// </summary>
        private float percentToObtain;
        private float scorePerSystem;
        private float scorePerSystemPopulation;
        private float scorePerSystemConstruction;
        private float scorePerSystemFoodProduction;
        private float scorePerSystemMineralProduction;
        private float scorePerFleetStrengthPower;
        private float scorePerLeaderSkill;
        private float scorePerSciencePointsSpend;

        /// <summary>
        /// A new game enables every condition, TimeLimit included, until SetVictoryConditions
        /// overrides them.
        /// </summary>
        public VictoryConditionManager()
        {
            this.Init();

            foreach (VictoryCondition vc in Enum.GetValues(typeof(VictoryCondition)))
            {
                this.victoryConditions[vc] = true;
            }

            this.victoryConditionsDisabled = false;
        }

        public VictoryConditionManager(VictoryData data)
        {
            this.Init();

            this.victoryConditionsDisabled = data.victoryConditionsDisabled;

            foreach (VictoryCondition vc in Enum.GetValues(typeof(VictoryCondition)))
            {
                // A stored 1 means enabled; any other stored value reads as disabled.
                if (data.victoryConditions[(int)vc] == 1)
                {
                    this.victoryConditions[vc] = true;
                }
                else
                {
                    this.victoryConditions[vc] = false;
                }
            }
        }

        /// <summary>
        /// Shared by both constructors: creates the collections and reads the sheet values before
        /// any flag is set.
        /// </summary>
        private void Init()
        {
            this.victoryConditions = new Dictionary<VictoryCondition, bool>();
            this.sortedPlayerScores = new List<PlayerScore>();
            this.InitializeDefaultsFromSheet();
            this.InitializeBalancingFromSheet();
        }

        /// <summary>
        /// Flags are written as 1 or 0 keyed by the enum's integer value, the form the VictoryData
        /// constructor reads back.
        /// </summary>
        public VictoryData CreateData()
        {
            VictoryData data = new VictoryData();
            data.victoryConditionsDisabled = this.victoryConditionsDisabled;
            data.victoryConditions = new SerializableDictionary<int, int>();
            foreach (VictoryCondition vc in Enum.GetValues(typeof(VictoryCondition)))
            {
                if (this.victoryConditions[vc] == true)
                {
                    data.victoryConditions[(int)vc] = 1;
                }
                else
                {
                    data.victoryConditions[(int)vc] = 0;
                }
            }
            return data;
        }

        /// <summary>Enable and disable individual victory conditions.</summary>
        /// <param name="elimination">Victory if all other players are dead, and defeat if the current player is dead.</param>
        /// <param name="domination">Victory if the player has the highest overall score, and defeat if any other player has high score.</param>
        /// <param name="economic">Victory if the player has the highest economic score, and defeat if any other player has high score.</param>
        /// <param name="science">Victory if the player has the highest science score, and defeat if any other player has high score.</param>
        /// <param name="capitalDefeat">Victory if the player has at least one capital system and all other players have no capitals.</param>
        public void SetVictoryConditions(bool transendance,bool domination,
            bool elimination,bool economic,bool science,bool capitalDefeat)
        {
            this.victoryConditions[VictoryCondition.Transcendence] = transendance;
            this.victoryConditions[VictoryCondition.Domination] = domination;
            this.victoryConditions[VictoryCondition.Elimination] = elimination;
            this.victoryConditions[VictoryCondition.Economy] = economic;
            this.victoryConditions[VictoryCondition.Research] = science;
            this.victoryConditions[VictoryCondition.CapitalDefeat] = capitalDefeat;
            // TimeLimit is always switched off by this call, whatever was set before.
            this.victoryConditions[VictoryCondition.TimeLimit] = false;
        }

        private void InitializeDefaultsFromSheet()
        {
            Sheet s = GameData.GameSheets["DATA_Victory"];
            SheetSection vics = s.Sections["VictoryConditions"];
            this.TimeLimitTurnCap = int.Parse(vics["default", "TimeLimitTurns"]);
        }

        private void InitializeBalancingFromSheet()
        {
            Sheet s = GameData.GameSheets["DATA_Victory"];
            SheetSection vicb = s.Sections["VictoryBalancing"];

            // percentToObtain and scorePerSystem are parsed as integers, so their cells must hold
            // whole numbers or the parse throws; the other weights may be fractional.
            this.percentToObtain = int.Parse(vicb["value", "percentToObtain"]);
            this.TurnsBeforeVictoryCheck = int.Parse(vicb["value", "turnsBeforeVictoryCheck"]);
            this.scorePerSystem = int.Parse(vicb["value", "scorePerSystem"]);
            this.scorePerSystemPopulation = float.Parse(vicb["value", "scorePerSystemPopulation"]);
            this.scorePerSystemConstruction = float.Parse(vicb["value", "scorePerSystemConstruction"]);
            this.scorePerSystemFoodProduction = float.Parse(vicb["value", "scorePerSystemFoodProduction"]);
            this.scorePerSystemMineralProduction = float.Parse(vicb["value", "scorePerSystemMineralProduction"]);
            this.scorePerFleetStrengthPower = float.Parse(vicb["value", "scorePerFleetStrengthPower"]);
            this.scorePerLeaderSkill = float.Parse(vicb["value", "scorePerLeaderSkill"]);
            this.scorePerSciencePointsSpend = float.Parse(vicb["value", "scorePerSciencePointsSpend"]);
        }

        public void RaiseVictoryEvent(GameVictoryType victoryType)
        {
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.gameVictory,victoryType);
        }

        public void RaiseDefeatEvent(GameDefeatType defeatType, Player winningPlayer)
        {
            // The defeat event carries the defeat type and the winning player, packed as a
            // two-element array.
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.gameLose, new object[] { defeatType, winningPlayer });
        }

        /// <summary>Disabled victory conditions so that victory can not be met this game.</summary>
        public void DisableVictoryConditions()
        {
            this.victoryConditionsDisabled = true;
        }

        /// <summary>Specifies whether or not the victory conditions are disabled.</summary>
        public bool IsVictoryConditionsDisabled()
        {
            return this.victoryConditionsDisabled;
        }

        /// <summary>
        /// Returns the list itself; TurnUpdate replaces it with a new list, so a held reference
        /// keeps the previous turn's scores.
        /// </summary>
        public List<PlayerScore> GetSortedPlayerScores()
        {
            return this.sortedPlayerScores;
        }

        /// <summary>
        /// Throws if the player was not scored in the last TurnUpdate, for example a dead player or
        /// any call before the first update.
        /// </summary>
        public PlayerScore GetPlayerScore(Player player)
        {
            foreach (PlayerScore score in this.sortedPlayerScores)
            {
                if (score.player == player)
                {
                    return score;
                }
            }

            throw new Exception("Error");
        }

        public Dictionary<VictoryCondition, bool> GetVictoryConditions()
        {
            return this.victoryConditions;
        }

        /// <summary>
        /// Kills by anyone other than the current player never lead to transcendence; no enabled
        /// flag or the disable switch is consulted on this path.
        /// </summary>
        public void ImmortalIsDead(Immortal immortalPlayer,Player attacker)
        {
            if (attacker == modInitiate.CurrentPlayer)
            {
                CheckForTranscendence(immortalPlayer);
            }
        }

        /// <summary>
        /// Example: when Bythos dies and Enais is alive and allied with the current player,
        /// TranscendenceEnais is raised, and the Enais case mirrors this. Failing that, if the
        /// other immortal is missing or dead, TranscendenceBoth is raised; if it is alive but not
        /// allied, nothing happens.
        /// </summary>
        private void CheckForTranscendence(Immortal deadImmortal)
        {
            Player winner = modInitiate.CurrentPlayer;
            if (deadImmortal.Race == Race.Bythos)
            {
                Immortal enais=modInitiate.EnaisPlayer;
                if(enais!=null && enais.Active!=PlayerType.Dead && enais.HasAlliance(winner))
                {
                    RaiseVictoryEvent(GameVictoryType.TranscendenceEnais);
                    return;
                }
            }
            else if (deadImmortal.Race == Race.Enais)
            {
                Immortal bythos = modInitiate.BythosPlayer;
                if (bythos != null && bythos.Active != PlayerType.Dead && bythos.HasAlliance(winner))
                {
                    RaiseVictoryEvent(GameVictoryType.TranscendenceBythos);
                    return;
                }
            }

            // Any dead race other than Enais is paired with the Enais player here.
            Immortal otherImmortal;
            if (deadImmortal.Race == Race.Enais)
            {
                otherImmortal = modInitiate.BythosPlayer;
            }
            else
            {
                otherImmortal = modInitiate.EnaisPlayer;
            }
            if (otherImmortal == null || otherImmortal.Active == PlayerType.Dead)
            {
                RaiseVictoryEvent(GameVictoryType.TranscendenceBoth);
            }
        }


        /// <summary>Calculates the scores for each player and determines
        /// if a victory condition has been met, if so, the victory is raised.</summary>
        public void TurnUpdate()
        {
            this.sortedPlayerScores = new List<PlayerScore>();
            List<PlayerScore> unsortedScores = new List<PlayerScore>();

            PlayerScore ps;
            // Only Human and AI players are scored; ActivePlayers entries of other types are
            // skipped.
            foreach (Player player in modInitiate.ActivePlayers.Values)
            {
                if (player.Active == PlayerType.Human || player.Active == PlayerType.AI)
                {
                    ps = new PlayerScore();
                    ps.player = player;
                    ps[Score.Economy] = this.CalcEconomyScore(player);
                    ps[Score.EmpireSize] = this.CalcEmpireSizeScore(player);
                    ps[Score.Science] = this.CalcScienceScore(player);
                    ps[Score.FleetStrength] = this.CalcFleetScore(player);
                    // The total is the plain sum of the four integer sub-scores.
                    ps.score = ps[Score.Science] + ps[Score.EmpireSize] +
                        ps[Score.FleetStrength] + ps[Score.Economy];
                    unsortedScores.Add(ps);
                }
            }

            float totalScore = 0;
            float totalScientific = 0;
            float totalEconimic = 0;
            foreach (PlayerScore ps1 in unsortedScores)
            {
                totalScore += ps1.score;
                totalScientific += ps1[Score.Science];
                totalEconimic += ps1[Score.Economy];
            }
            foreach (PlayerScore ps1 in unsortedScores)
            {
                // Example: scores 300 and 100 give shares 0.75 and 0.25. If every score is 0 this
                // is 0/0, which yields NaN, and NaN never compares greater than the threshold.
                ps1.dominationPercent = (float)ps1.score/totalScore;

                // Science and economy shares fall back to 0 when their total is 0.
                if (totalScientific == 0)
                {
                    ps1.scientificPercent = 0;
                }
                else
                {
                    ps1.scientificPercent = ps1[Score.Science] / (float)totalScientific;
                }

                if (totalEconimic == 0)
                {
                    ps1.econimicPercent = 0;
                }
                else
                {
                    ps1.econimicPercent = ps1[Score.Economy] / (float)totalEconimic;
                }
            }
            this.sortedPlayerScores = this.SortPlayerScores(unsortedScores);

            // Elimination is checked every turn, before the turn gate below, and ends the update
            // if it fires.
            if (!this.victoryConditionsDisabled && victoryConditions[VictoryCondition.Elimination])
            {
                if (CheckForElimination())
                {
                    return;
                }
            }

            // The other conditions wait until TurnNo passes TurnsBeforeVictoryCheck.
            if (!this.victoryConditionsDisabled && modInitiate.TurnNo > this.TurnsBeforeVictoryCheck)
            {
                this.CheckVictoryConditions();
            }
        }

        /// <summary>
        /// Bubble sort into descending score order, in place, repeating passes until one makes no
        /// swap; equal scores keep their order because only a strictly lower score is moved down.
        /// The same list is returned.
        /// </summary>
        private List<PlayerScore> SortPlayerScores(List<PlayerScore> scores)
        {
            bool iterate = true;
            while (iterate)
            {
                iterate = false;
                for (int i = 0; i < scores.Count - 1; i++)
                {
                    if (scores[i].score < scores[i + 1].score)
                    {
                        this.SwapScores(scores, i, i + 1);
                        iterate = true;
                    }
                }
            }
            return scores;
        }

        private void SwapScores(List<PlayerScore> scores, int index1, int index2)
        {
            PlayerScore temp = scores[index1];
            scores[index1] = scores[index2];
            scores[index2] = temp;
        }

        /// <summary>
        /// Each colonized system adds scorePerSystem plus its population times
        /// scorePerSystemPopulation, and the sum is truncated to int: 2 systems at 10 each with
        /// populations 100 and 50 and a factor of 0.1 give 35.
        /// </summary>
        private int CalcEmpireSizeScore(Player player)
        {
            float score = 0;
            foreach (PlanetarySystem ps in player.ColonizedSystems.Values)
            {
                score += this.scorePerSystem;
                score += this.scorePerSystemPopulation * (float)ps.TotalPopulation;
            }
            return (int)score;
        }

        /// <summary>
        /// Food, mineral and credit income are all weighted by scorePerSystemMineralProduction:
        /// incomes 10, 20 and 30 with a factor of 0.5 give 30.
        /// </summary>
        private int CalcEconomyScore(Player player)
        {
            float score = 0;
            score += player.FoodIncome * this.scorePerSystemMineralProduction;
            score += player.MineralIncome * this.scorePerSystemMineralProduction;
            score += player.CreditsIncome * this.scorePerSystemMineralProduction;
            return (int)score;
        }


        /// <summary>
        /// Sums science points spent across all the player's sciences, weighted, then truncated to
        /// int.
        /// </summary>
        private int CalcScienceScore(Player player)
        {
            float score = 0;
            foreach (IScience science in player.AllSciences.Values)
            {
                score += this.scorePerSciencePointsSpend * (float)science.TotalSciencePointsSpend;
            }
            return (int)score;
        }

        /// <summary>
        /// Sums fleet strength across owned fleets, weighted, then truncated to int.
        /// </summary>
        private int CalcFleetScore(Player player)
        {
            float score = 0;
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                score += this.scorePerFleetStrengthPower * (float)fleet.FleetStrength;
            }
            return (int)score;
        }

        /// <summary>
        /// The first check to fire ends the sequence, so in a single turn domination takes
        /// precedence over economy, research and time limit.
        /// </summary>
        private void CheckVictoryConditions()
        {
            if (this.victoryConditions[VictoryCondition.Domination] && this.CheckForDomination())
            {
                return;
            }
            if (this.victoryConditions[VictoryCondition.Economy] && this.CheckForEconomy())
            {
                return;
            }
            if (this.victoryConditions[VictoryCondition.Research] && this.CheckForResearch())
            {
                return;
            }
            if (this.victoryConditions[VictoryCondition.TimeLimit] && this.CheckForTimeLimit())
            {
                return;
            }
        }

        /// <summary>
        /// Scans in total-score order and acts on the first player whose share exceeds the
        /// threshold: the current player wins, any other player causes a defeat naming them as
        /// winner.
        /// </summary>
        private bool CheckForDomination()
        {
            foreach (PlayerScore ps in this.sortedPlayerScores)
            {
                if (ps.dominationPercent > (this.percentToObtain / 100))
                {
                    if (ps.player == modInitiate.CurrentPlayer)
                    {
                        this.RaiseVictoryEvent(GameVictoryType.Domination);
                    }
                    else
                    {
                        this.RaiseDefeatEvent(GameDefeatType.Domination, ps.player);
                    }
                    return true;
                }
            }
            return false;
        }

        private bool CheckForEconomy()
        {
            foreach (PlayerScore ps in this.sortedPlayerScores)
            {
                if (ps.econimicPercent > (this.percentToObtain / 100))
                {
                    if (ps.player == modInitiate.CurrentPlayer)
                    {
                        this.RaiseVictoryEvent(GameVictoryType.Economy);
                    }
                    else
                    {
                        this.RaiseDefeatEvent(GameDefeatType.Economy, ps.player);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts every entry in ActivePlayers, not only the scored Human and AI players; with
        /// exactly one left, the current player wins if it is that one and loses to it otherwise.
        /// </summary>
        private bool CheckForElimination()
        {
            // The last player standing is whichever key it has (the player's index).
            if (modInitiate.ActivePlayers.Count == 1)
            {
                if (new List<Player>(modInitiate.ActivePlayers.Values)[0] == modInitiate.CurrentPlayer)
                {
                    this.RaiseVictoryEvent(GameVictoryType.Elimination);
                }
                else
                {
                    this.RaiseDefeatEvent(GameDefeatType.Elimination, new List<Player>(modInitiate.ActivePlayers.Values)[0]);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as domination, using each player's research share.
        /// </summary>
        private bool CheckForResearch()
        {
            foreach (PlayerScore ps in this.sortedPlayerScores)
            {
                if (ps.scientificPercent > (this.percentToObtain / 100))
                {
                    if (ps.player == modInitiate.CurrentPlayer)
                    {
                        this.RaiseVictoryEvent(GameVictoryType.Research);
                    }
                    else
                    {
                        this.RaiseDefeatEvent(GameDefeatType.Research, ps.player);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the game to the top-ranked player once TurnNo reaches TimeLimitTurnCap; needs at
        /// least one scored player, since it reads the first list entry.
        /// </summary>
        private bool CheckForTimeLimit()
        {
            if (modInitiate.TurnNo >= this.TimeLimitTurnCap)
            {
                Player winner = this.sortedPlayerScores[0].player;
                if (winner == modInitiate.CurrentPlayer)
                {
                    this.RaiseVictoryEvent(GameVictoryType.TimeLimit);
                }
                else
                {
                    this.RaiseDefeatEvent(GameDefeatType.TimeLimit, winner);
                }
                return true;
            }
            return false;
        }

        public float PercentToObtain
        {
            get
            {
                return percentToObtain;
            }
        }
    }

    /// <summary>
    /// Holds the various scores for a player for victory purposes.
    /// </summary>
    class PlayerScore
    {
        public Player player;
        public int score;
        public float dominationPercent;
        public float scientificPercent;
        public float econimicPercent;

        /// <summary>
        /// Reads and writes one sub-score through Scores, which is created with four slots and
        /// indexed through ScoreIndexer.
        /// </summary>
        public int this[Score score]
        {
            get { return this.Scores[score]; }
            set { this.Scores[score] = value; }
        }
        /// <summary>
        /// holds scores of Score type
        /// </summary>
        public ConfigArray<int, ScoreIndexer, Score> Scores = new ConfigArray<int, ScoreIndexer, Score>(4);

    }

    /// <summary>
    /// indexer for the enum Score
    /// </summary>
    struct ScoreIndexer : IIndexer<Score>
    {
        /// <summary>
        /// Gets the index of the specified score.
        /// </summary>
        /// <returns>the index of the specified score.</returns>
        public int Index(Score a)
        {
            return (int)a;
        }
    }
}
