/*
 * Models a ground army as a soldier count, an owner index and a position, and derives its combat
 * strength from the owning player's leader, government, research and morale modifiers and a
 * protection bonus. FightBattle resolves one round of ground combat against a system's defending
 * army: the attacker takes losses first, then the defender, then the system takes collateral
 * damage. Store and Restore copy the army to and from ArmyData. The Size and ProtectionBonus
 * setters raise game events, but the constructors, Restore and CalcArmySizeFromStrength write
 * fields directly and raise none.
 */
using System;
using Microsoft.DirectX;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// This class represents a ground army
    /// </summary>
    class Army
    {
        private int armySize;
        /// <summary>
        /// Index into modInitiate.players; Owner looks the player up on every access rather than
        /// keeping a reference.
        /// </summary>
        private int ownerID;
        /// <summary>
        /// Assigned only through the ProtectionBonus property; neither constructor nor Restore sets
        /// it, and Store does not save it.
        /// </summary>
        private ProtectionBonus protectionBonus;
        private int positionID;
        private PositionTypes posisionType;
        /// <summary>
        /// Outcome of one FightBattle round; StillFighting means both sides kept at least one
        /// soldier.
        /// </summary>
        public enum GoundBattleResult {StillFighting, AttackersWon, DefendersWon};
        

        #region Constructor

        public Army(Player owner, int initialSize, int positionID, PositionTypes positionType)
        {
            this.ownerID = owner.Index;
            this.armySize = initialSize;
            this.positionID = positionID;
            this.posisionType = positionType;
        }

        #endregion

        #region Properties

        public int PositionID
        {
            get { return positionID; }
        }

        public PositionTypes PositionType
        {
            get { return posisionType; }
        }

        public int ArmyStrength
        {
            get 
            {
                // A size of zero or less returns 0 and so skips the floor of 1 applied below.
                if (this.armySize > 0)
                {
                    // Size times 100 times every modifier, and Math.Max keeps any army with
                    // soldiers at strength 1 or more. Example: 10 soldiers with every factor 1.0
                    // gives 1000, while 1 soldier with a combined factor of 0.002 gives 0.2,
                    // raised to 1.
                    return (int)Math.Max(1, 100 * this.armySize * this.Owner.Administration.LeaderBonus(LeaderPositions.General) * this.Owner.Government.GovernmentModifier(GovernmentModifiers.CombatMorale) * this.Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.NanoWeaponry].Effect.Effectiveness * Owner.CombatMorale * PlanetaryDefense.DefenseBonus[(int)this.protectionBonus]);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The int cast truncates toward zero, and the field is written directly, so no
        /// army_SizeChanged event fires. Because ArmyStrength floors at 1 and truncates, converting
        /// strength back need not give the original size.
        /// </summary>
        public void CalcArmySizeFromStrength(float strength)
        {
            // Reverses the ArmyStrength formula.
            this.armySize = (int)(strength / 100 / this.Owner.Administration.LeaderBonus(LeaderPositions.General) / this.Owner.Government.GovernmentModifier(GovernmentModifiers.CombatMorale) / this.Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.NanoWeaponry].Effect.Effectiveness / Owner.CombatMorale / PlanetaryDefense.DefenseBonus[(int)this.protectionBonus]);
        }


        /// <summary>
        /// Returns or sets the size of the army
        /// </summary>
        public int Size
        {
            get
            {
                return armySize;
            }
            set
            {
                armySize = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.army_SizeChanged, this);
            }
        }
        /// <summary>
        /// Returns or sets the protectionBonus
        /// </summary>
        public ProtectionBonus ProtectionBonus
        {
            get
            {
                return protectionBonus;
            }
            set
            {
                protectionBonus = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.army_protectionBonusChanged, this);
            }
        }

        /// <summary>
        /// Returns the owner of the army object
        /// </summary>
        public Player Owner
        {
            get
            {
                return modInitiate.players[ownerID];
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This rudimentary function tests which army has won
        /// </summary>
        /// <param name="system">The planetary system in question</param>
        /// <param name="attackingArmy">The attacking army</param>
        /// <returns>The result of the battle</returns>
        public static GoundBattleResult FightBattle(PlanetarySystem system, Army attackingArmy)
        {
            Army defendingArmy = system.PlanetaryDefense.DefendingArmy;
            // Per-soldier strengths are taken once, before any losses, and used for both sides'
            // rolls in this round.
            float attCritical = (float) attackingArmy.ArmyStrength / (float) attackingArmy.Size;
            float defCritical = (float)defendingArmy.ArmyStrength / (float)defendingArmy.Size;
             
            // Random.Next excludes its upper bound, so the roll runs from 0 to half the defender's
            // size. Example: 10 defenders roll 0..5; with defCritical 200 and attCritical 100, a
            // roll of 3 costs the attacker 6 soldiers.
            int random = modInitiate.Random.Next(0, defendingArmy.armySize / 2 + 1);
            int defence = (int)(defCritical / attCritical * random);

            // Every round costs the attacker at least one soldier, even on a roll of 0.
            if (defence <= 0)
            {
                defence = 1;
            }

            attackingArmy.Size -= defence;

            // A wiped-out attacker ends the round here, so the defender takes no losses and the
            // system no collateral damage.
            if (attackingArmy.Size <= 0)
            {
                attackingArmy.Size = 0;
                return GoundBattleResult.DefendersWon;
            }

            // Rolls on the attacker's size after its losses, so a weakened attacker strikes back
            // with a smaller roll.
            int random_2 = modInitiate.Random.Next(0, attackingArmy.armySize / 2 + 1);
            int attack = (int)(attCritical / defCritical*random_2);

            if (attack <= 0)
            {
                attack = 1;
            }

            defendingArmy.Size -= attack;

            // Uses the attacker's strength after its losses, and runs in every round the attacker
            // survives, whether or not the defender falls.
            DoCollateralDamage(attackingArmy.ArmyStrength, system);

            if (defendingArmy.Size <= 0)
            {
                defendingArmy.Size = 0;
                return GoundBattleResult.AttackersWon;
            }
            else
            {
                return GoundBattleResult.StillFighting;
            }
        }

        /// <summary>
        /// Each system value loses the full damage unless the damage exceeds half of it, in which
        /// case it is halved instead, so one round never removes more than half. Example: 10 farms
        /// with damage 3 leaves 7; with damage 8 it leaves 5.
        /// </summary>
        private static void DoCollateralDamage(int damage, PlanetarySystem system)
        {
            if (system.Population * 0.5f < damage)
            {
                system.Population /= 2;
            }
            else
            {
                system.Population -= damage;
            }

            if (system.BasePopulation * 0.5f < damage)
            {
                system.BasePopulation /= 2;
            }
            else
            {
                system.BasePopulation -= damage;
            }

            if (system.Farms * 0.5f < damage)
            {
                system.Farms /= 2;
            }
            else
            {
                system.Farms -= damage;
            }
            if (system.Mines * 0.5f < damage)
            {
                system.Mines /= 2;
            }
            else
            {
                system.Mines -= damage;
            }
            if (system.SpaceYards * 0.5f < damage)
            {
                system.SpaceYards /= 2;
            }
            else
            {
                system.SpaceYards -= damage;
            }
            if (system.TradePorts * 0.5f < damage)
            {
                system.TradePorts /= 2;
            }
            else
            {
                system.TradePorts -= damage;
            }
            if (system.Biospheres * 0.5f < damage)
            {
                system.Biospheres /= 2;
            }
            else
            {
                system.Biospheres -= damage;
            }
        }

        public enum PositionTypes { fleet, planet };
        /// <summary>
        /// Loads a new army by its representative DataElement
        /// </summary>
        /// <param name="data"></param>
        public Army(ArmyData data)
        {
            // The owner is set only here; Restore fills the other fields and leaves the owner
            // unchanged on an existing army.
            this.ownerID = data.OwnerID;
            this.Restore(data);
        }

        /// <summary>
        /// Retores the army from data
        /// </summary>
        /// <param name="data"></param>
        public void Restore(ArmyData data)
        {
            this.positionID = data.positionID;
            // Written to the field directly, so a restore raises no army_SizeChanged event.
            this.armySize = data.ArmySize;
            this.posisionType = (PositionTypes)data.positionType;
        }

        /// <summary>
        /// Returns the army as its representative DataElement
        /// </summary>
        /// <returns></returns>
        public ArmyData Store()
        {
            ArmyData data = new ArmyData();
            data.ArmySize = this.armySize;
            data.OwnerID = this.ownerID;
            data.positionID = this.positionID;
            // Saved as the enum's integer value and cast back in Restore.
            data.positionType = (int)this.posisionType;
            return data;
        }
        #endregion
    }
}
