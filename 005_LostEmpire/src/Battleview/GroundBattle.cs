/*
 * Tracks one invasion of a planetary system. It snapshots who attacks and who defends, and
 * resolves at most one round of fighting per Update. Each round appends a size, strength and loss
 * record for both sides. The active flag stays true only while the fight reports it is unresolved;
 * attackersWon gives the outcome. Store and the data constructor convert the battle to and from
 * GroundBattleData. Restore overwrites an existing battle's flags, army and round records in
 * place.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// Records one ground battle between an attacking army and a system's defenders, round by
    /// round.
    /// </summary>
    class GroundBattle
    {
        /// <summary>
        /// Identity snapshots taken when the battle starts, so they survive later changes to the
        /// players.
        /// </summary>
        private PlayerInfo attacker;
        private PlayerInfo defender;
        private Army attackingArmy;
        private PlanetarySystem system;
        /// <summary>
        /// One entry per fought round, appended in order; entry i of each list describes the same
        /// round.
        /// </summary>
        private List<ArmyInfo> attackingArmyInfo;
        private List<ArmyInfo> defendingArmyInfo;
        /// <summary>
        /// True while Update should fight another round.
        /// </summary>
        private bool active;
        /// <summary>
        /// Meaningful once active is false; it stays false if the battle ends without a decision.
        /// </summary>
        private bool attackersWon;
        /// <summary>
        /// Kept apart from the system so the name is saved with the battle.
        /// </summary>
        private string systemName;
        /// <summary>
        /// Game year of the most recently fought round.
        /// </summary>
        private int year;

        #region Properties
        public PlayerInfo Attacker
        {
            get { return attacker; }
            set { attacker = value; }
        }

        public PlayerInfo Defender
        {
            get { return defender; }
            set { defender = value; }
        }

        public Army AttackingArmy
        {
            get { return attackingArmy; }
            set { attackingArmy = value; }
        }

        public PlanetarySystem System
        {
            get { return system; }
            set { system = value; }
        }

        public List<ArmyInfo> AttackingArmyInfo
        {
            get { return attackingArmyInfo; }
            set { attackingArmyInfo = value; }
        }

        public List<ArmyInfo> DefendingArmyInfo
        {
            get { return defendingArmyInfo; }
            set { defendingArmyInfo = value; }
        }
        #endregion

        /// <summary>
        /// Both the army's owner and the system's owner are dereferenced, so both must be non-null.
        /// The battle starts active with no recorded rounds.
        /// </summary>
        public GroundBattle(Army attackingArmy, PlanetarySystem system)
        {
            this.attackingArmy = attackingArmy;
            this.system = system;
            this.systemName = system.Name;
            this.attacker = new PlayerInfo(attackingArmy.Owner.Index, attackingArmy.Owner.Name, attackingArmy.Owner.Race);
            this.defender = new PlayerInfo(system.Owner.Index, system.Owner.Name, system.Owner.Race);
            this.defendingArmyInfo = new List<ArmyInfo>();
            this.attackingArmyInfo = new List<ArmyInfo>();
            this.active = true;
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool AttackersWon
        {
            get { return attackersWon; }
            set { attackersWon = value; }
        }

        public string SystemName
        {
            get { return systemName; }
            set { systemName = value; }
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        public void Update()
        {
            if (active)
            {
                // Cleared first so that every early return below ends the battle.
                active = false;
                // A system without planetary defense ends the battle with no round recorded and no
                // winner set.
                if (system.PlanetaryDefense == null)
                    return;
                // Sizes and strengths are taken before the fight so the losses can be computed
                // afterwards.
                int attackerTotalSize = attackingArmy.Size;
                float attackerTotalStrength = attackingArmy.ArmyStrength;
                // A fuel station falls to the attackers outright, without a round being fought or
                // recorded.
                if (system.IsFuelStation)
                {
                    active = false;
                    attackersWon = true;
                    return;
                }
                int defenderTotalSize = system.PlanetaryDefense.DefendingArmy.Size;
                float defenderTotalStrength = system.PlanetaryDefense.DefendingArmy.ArmyStrength;

                Army.GoundBattleResult results = Army.FightBattle(system, attackingArmy);

                // Only an unresolved round re-arms the battle for the next Update.
                if (results == Army.GoundBattleResult.StillFighting)
                {
                    active = true;
                }
                else if (results == Army.GoundBattleResult.AttackersWon)
                    attackersWon = true;
                else
                    attackersWon = false;

                // Losses are the size before minus the size after, e.g. 12 before and 9 after
                // gives 3 batallions lost.
                attackingArmyInfo.Add(new ArmyInfo(attackerTotalSize, attackerTotalStrength, attackerTotalSize - attackingArmy.Size));
                defendingArmyInfo.Add(new ArmyInfo(defenderTotalSize, defenderTotalStrength, defenderTotalSize - system.PlanetaryDefense.DefendingArmy.Size));
                // Stamps the year of this round.
                year = modInitiate.Year;
            }
        }

        #region Store & Restore methods
        /// <summary>
        /// Rebuilds a saved battle. The system is looked up in modInitiate.Stars by the saved index
        /// that Store writes.
        /// </summary>
        public GroundBattle(GroundBattleData data)
        {
            this.active = data.Active;
            this.attackersWon = data.AttackersWon;
            this.defender = new PlayerInfo(data.Defender);
            this.attacker = new PlayerInfo(data.Attacker);
            this.attackingArmyInfo = new List<ArmyInfo>();
            this.defendingArmyInfo = new List<ArmyInfo>();
            foreach (ArmyInfoData armyData in data.AttackingArmyInfo)
            {
                this.attackingArmyInfo.Add(new ArmyInfo(armyData));
            }

            foreach (ArmyInfoData armyData in data.DefendingArmyInfo)
            {
                this.defendingArmyInfo.Add(new ArmyInfo(armyData));
            }
            this.system = modInitiate.Stars[data.System];
            this.systemName = data.SystemName;
            this.year = data.Year;
        }

        /// <summary>
        /// Updates an existing battle rather than building a new one.
        /// </summary>
        public void Restore(GroundBattleData data)
        {
            this.active = data.Active;
            this.attackersWon = data.AttackersWon;
            this.attackingArmy.Restore(data.AttackingArmy);
            // Loops over the current list length and reads the saved arrays at the same positions,
            // so each saved array needs at least that many entries.
            for (int i = 0; i < attackingArmyInfo.Count; i++)
            {
                // ArmyInfo is a struct, so it is copied out, restored and written back. Calling
                // Restore on attackingArmyInfo[i] directly would change only a temporary copy.
                ArmyInfo temp = attackingArmyInfo[i];
                temp.Restore(data.AttackingArmyInfo[i]);
                attackingArmyInfo[i] = temp;
            }

            for (int i = 0; i < defendingArmyInfo.Count; i++)
            {
                ArmyInfo temp = defendingArmyInfo[i];
                temp.Restore(data.DefendingArmyInfo[i]);
                defendingArmyInfo[i] = temp;
            }
            this.system = modInitiate.Stars[data.System];
            this.systemName = data.SystemName;
            this.year = data.Year;
        }

        public GroundBattleData Store()
        {
            GroundBattleData data = new GroundBattleData();
            data.Active = this.active;
            data.Attacker = this.attacker.Store();
            data.Defender = this.defender.Store();
            data.AttackersWon = this.attackersWon;
            data.AttackingArmyInfo = new ArmyInfoData[this.attackingArmyInfo.Count];
            for (int i = 0; i < this.attackingArmyInfo.Count; i++)
            {
                data.AttackingArmyInfo[i] = this.attackingArmyInfo[i].Store();
            }

            data.DefendingArmyInfo = new ArmyInfoData[this.defendingArmyInfo.Count];
            for (int i = 0; i < this.defendingArmyInfo.Count; i++)
            {
                data.DefendingArmyInfo[i] = this.defendingArmyInfo[i].Store();
            }
            // The system is saved as its index, which the data constructor and Restore use to find
            // it again.
            data.System = this.system.Index;
            data.SystemName = this.systemName;
            data.Year = this.year;

            return data;
        }// public GroundBattleData Store()
        #endregion
        #region Owned types
        /// <summary>
        /// Snapshot of a player's index, name and race at the moment the battle began.
        /// </summary>
        public class PlayerInfo
        {
            private int id;
            private string name;
            private Race race;

            public PlayerInfo(int id, string name, Race race)
            {
                this.id = id;
                this.name = name;
                this.race = race;
            }

            public int ID
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public Race Race
            {
                get { return race; }
                set { race = value; }
            }

            #region Store & Restore methods
            public PlayerInfo(PlayerInfoData data)
            {
                this.id = data.ID;
                this.name = data.Name;
                // The race is saved as an int and cast back to the Race enum here.
                this.race = (Race)data.Race;
            }

            public void Restore(PlayerInfoData data)
            {
                this.id = data.ID;
                this.name = data.Name;
                this.race = (Race)data.Race;
            }

            public PlayerInfoData Store()
            {
                PlayerInfoData data = new PlayerInfoData();
                data.ID = this.id;
                data.Name = this.name;
                data.Race = (int)this.race;
                return data;
            }
            #endregion
        } // public class PlayerInfo

        /// <summary>
        /// Value record of one side in one round: its size and strength before fighting and the
        /// batallions it lost.
        /// </summary>
        public struct ArmyInfo
        {
            private int size;
            private float strength;
            private int batallionsLost;

            #region Properties
            public int Size
            {
                get { return size; }
                set { size = value; }
            }

            public float Strength
            {
                get { return strength; }
                set { strength = value; }
            }

            public int BatallionsLost
            {
                get { return batallionsLost; }
                set { batallionsLost = value; }
            }

            #endregion
            public ArmyInfo(int size, float strength, int batallionsLost)
            {
                this.size = size;
                this.strength = strength;
                this.batallionsLost = batallionsLost;
            }

            #region Store & Restore methods
            public ArmyInfo(ArmyInfoData data)
            {
                this.size = data.Size;
                this.strength = data.Strength;
                this.batallionsLost = data.BatalltionsLost;
            }

            public void Restore(ArmyInfoData data)
            {
                this.size = data.Size;
                this.strength = data.Strength;
                this.batallionsLost = data.BatalltionsLost;
            }

            public ArmyInfoData Store()
            {
                ArmyInfoData data = new ArmyInfoData();
                data.Size = this.size;
                data.Strength = this.strength;
                data.BatalltionsLost = this.batallionsLost;
                return data;
            }
            #endregion
        } //public struct ArmyInfo
        #endregion
    } // public class GroundBattle
} // namespace Battleview
