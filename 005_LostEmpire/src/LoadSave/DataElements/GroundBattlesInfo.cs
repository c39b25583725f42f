/*
 * Saves and loads the game's list of ground battles. readDataFromGame turns each live GroundBattle
 * into a GroundBattleData snapshot, and writeDataToGame rebuilds the list from those snapshots.
 * The remaining classes are plain public-field records for serialization.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.Battleview;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class GroundBattlesInfo : GameDataIO
    {
        /// <summary>
        /// Filled by readDataFromGame in the same order as modInitiate.GroundBattles.
        /// </summary>
        GroundBattleData[] groundBattles;

        public void readDataFromGame()
        {
            groundBattles = new GroundBattleData[modInitiate.GroundBattles.Count];
            for (int i = 0; i < modInitiate.GroundBattles.Count; i++)
            {
                groundBattles[i] = modInitiate.GroundBattles[i].Store();
            }
        }

        /// <summary>
        /// The live list is always replaced. A null array, as when readDataFromGame has never run,
        /// leaves the game with no ground battles rather than keeping the old ones.
        /// </summary>
        public void writeDataToGame()
        {
            modInitiate.GroundBattles = new List<GroundBattle>();

            if (groundBattles != null)
            {
                foreach (GroundBattleData groundBattleData in groundBattles)
                {
                    modInitiate.GroundBattles.Add(new GroundBattle(groundBattleData));
                }
            }
        }

        /// <summary>
        /// Restoring behaves exactly like a load.
        /// </summary>
        public void restoreDataToGame()
        {
            writeDataToGame();
        }
    }

    [Serializable]
    public class GroundBattleData
    {
        public bool Active;
        public PlayerInfoData Attacker;
        public PlayerInfoData Defender;
        public bool AttackersWon;
        public ArmyData AttackingArmy;
        public ArmyInfoData[] AttackingArmyInfo;
        public ArmyInfoData[] DefendingArmyInfo;
        public int System;
        public string SystemName;
        public int Year;

    }

    [Serializable]
    public class PlayerInfoData
    {
        public int ID;
        public string Name;
        public int Race;
    }

    [Serializable]
    public class ArmyInfoData
    {
        public float Strength;
        public int BatalltionsLost;
        public int Size;
    }
}
