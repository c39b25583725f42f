using System;
using System.Collections.Generic;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Rewards
{
    /// <summary>
    /// Stellt eine generische Basisklasse für Belohnungen dar.
    /// Alle abhängigen Klassen müssen die Methoden GiveReward() und
    /// Description implementieren.
    /// </summary>
    abstract class MissionReward
    {
        #region Properties

        public MissionRewardResourceTypes rewardResourceType;
        public int amount;
        public Player Player;
        public QuestGiver questGiver;


        #endregion


        #region Methods

        /// <summary>
        /// GiveReward muss die Belohnung an den Spieler verteilen
        /// </summary>
        public abstract void GiveReward();

        /// <summary>
        /// Description muss eine lesbare Beschreibung der Belohnung liefern
        /// </summary>
        public abstract string Description();


        #endregion

        public MissionReward(RewardTemplate template, Player player, QuestGiver questGiver)
        {
            // The amount is drawn once, when the reward is built, so Description and GiveReward
            // see the same value.
            this.rewardResourceType = template.type;
            // The float bounds are truncated toward zero by the casts, so a minimum of 2.9 becomes
            // 2.
            this.amount = modInitiate.Random.Next((int)template.AmountMin, (int)template.AmountMax);
            this.Player = player;
            this.questGiver = questGiver;
        }

        /// <summary>
        /// Extrahiert den Body des Objectives in die Liste
        /// </summary>
        protected List<string> ExtractBody(string body)
        {
            
            // Splits on '|' and drops empty pieces, so "a||b|" yields ["a","b"]. An empty string
            // gives an empty list, and null throws a NullReferenceException.
            return new List<string>(body.Split(new char[]{'|'},StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
