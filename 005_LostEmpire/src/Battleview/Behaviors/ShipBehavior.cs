/*
 * Base targeting logic for a ship in battle. It scores enemies for each weapon that has no target,
 * and scores friends or enemies for each electronic's target slots. It then picks targets by
 * descending score. Scores are written into each ship's shared Priority field, and the friends and
 * enemies lists are sorted in place, so both keep the state of the last scoring pass after a call.
 * Update and CalcAvoidList are empty hooks, and the electronic scoring methods are virtual, so
 * subclasses can change only the weights.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LostEmpire.Battleview.Behaviors
{
    /// <summary>
    /// Subclasses override BehaviorType, Update and the virtual scoring hooks, while the protected
    /// helpers carry the shared scoring rules.
    /// </summary>
    class ShipBehavior
    {
        public virtual Behavior BehaviorType
        {
            get { return Behavior.Custom; }
        }

        public virtual void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
        }

        /// <summary>
        /// Returns the target of the agent's MostPowerfulWeapon, or null when the agent has none.
        /// Weapons that already have a target keep it and are not rescored. A weapon stays
        /// untargeted when every enemy is already aimed at by some weapon of the agent, or when the
        /// list is empty.
        /// </summary>
        public virtual BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
        {
            int id = 0;

            foreach (Weapon weapon in agent.Weapons)
            {
                if (weapon.Target == null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        // The score is rebuilt from zero for each weapon, so values from the
                        // previous weapon's pass are discarded.
                        enemy.Priority = 0;

                        if (agent.IsInRange(weapon, enemy)) // ship in weapon range
                            enemy.Priority += 1;

                        enemy.Priority += GetTargetShieldPriority(weapon, enemy);

                        enemy.Priority += GetTargetPriority(weapon, enemy, 2);

                        // Worked example: being in range adds 1, weapon Amount 3 against one
                        // matching shield adds 2, and a hit chance of 0.5 times 2 adds 1. At
                        // distance 10 that gives (1 + 2 + 1) / 10 = 0.4, and each agent weapon
                        // already aiming at that ship then takes off 2 more.
                        enemy.Priority /= agent.DistanceToShip(enemy); // distance to ship
                        // Prevent using all weapons to destroy the same ship
                        foreach (Weapon w in agent.Weapons)
                            if (w.Target == enemy)
                                enemy.Priority -= 2;
                    }

                    // Sorting reorders the caller's enemies list, and List.Sort is not stable, so
                    // ships with equal scores may come out in any order.
                    enemies.Sort(SortTargets);
                    // The first enemy not yet targeted in sorted order, the one with the highest
                    // priority, becomes the weapon's target.
                    for (int i = 0; i < enemies.Count; i++)
                    {
                        if (!IsAlreadyTargetet(agent, enemies[i]))
                        {
                            weapon.Target = enemies[i];
                            break;
                        }
                    }
                }
                id++;
            }

            if (agent.MostPowerfulWeapon != null)
            {
                return agent.MostPowerfulWeapon.Target;
            }
            return null;
        }

        /// <summary>
        /// Sorts by descending priority; equal priorities compare as equal.
        /// </summary>
        protected int SortTargets(BattleShip target1, BattleShip target2)
        {
            return target2.Priority.CompareTo(target1.Priority);
        }

        /// <summary>
        /// Starts from the weapon's Amount and subtracts the count of installed shields of the kind
        /// paired with its science area: energy with energy, plasma with heat, antimatter with
        /// magnetic, missiles with reactive. Other areas, or a target with no Ship, keep the full
        /// amount, and the result can go below zero.
        /// </summary>
        protected float GetTargetShieldPriority(Weapon weapon, BattleShip target)
        {
            float returnValue = weapon.Amount;
            if (target.Ship != null)
            {
                switch (weapon.ScienceArea)
                {
                    case LostEmpire.GameLogic.Sci_Areas.EnergyWeapons:
                        returnValue -= target.Ship.HullDesign.Shields[LostEmpire.GameLogic.Sci_Shields.EnergyShield].NumberOfItemsInstalled;
                        break;
                    case LostEmpire.GameLogic.Sci_Areas.PlasmaWeapons:
                        returnValue -= target.Ship.HullDesign.Shields[LostEmpire.GameLogic.Sci_Shields.HeatShield].NumberOfItemsInstalled;
                        break;
                    case LostEmpire.GameLogic.Sci_Areas.AntimatterWeapons:
                        returnValue -= target.Ship.HullDesign.Shields[LostEmpire.GameLogic.Sci_Shields.MagneticShield].NumberOfItemsInstalled;
                        break;
                    case LostEmpire.GameLogic.Sci_Areas.MissileWeapons:
                        returnValue -= target.Ship.HullDesign.Shields[LostEmpire.GameLogic.Sci_Shields.ReactiveShield].NumberOfItemsInstalled;
                        break;
                    default:
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns hit chance times priorityMultiplier. Normal ships and drones look up the table
        /// by their hull class, fighters use the fighter class, and every other ship type uses the
        /// bomber class. For example, a chance of 0.75 with multiplier 2 gives 1.5.
        /// </summary>
        protected float GetTargetPriority(Weapon weapon, BattleShip target, float priorityMultiplier)
        {
            float priority = 0f;
            float tohit = 1f;
            if (target.Type == BattleShip.ShipType.Normal || target.Type == BattleShip.ShipType.Drone)
            {
                tohit = LostEmpire.GameLogic.HullClassInfo.SlotToHit[weapon.SlotType, target.HullClass];
            }
            else if(target.Type == BattleShip.ShipType.Fighter)
            {
                tohit = LostEmpire.GameLogic.HullClassInfo.ChanceToHit(weapon.SlotType, LostEmpire.GameLogic.SmallHullClass.Fighter);
            }
            else
            {
                tohit = LostEmpire.GameLogic.HullClassInfo.ChanceToHit(weapon.SlotType, LostEmpire.GameLogic.SmallHullClass.Bomber);
            }
            priority += tohit * priorityMultiplier;
            return priority;
        }

        /// <summary>
        /// Adds priorityPerShip once for each other weapon of the agent whose Target equals this
        /// weapon's Target.
        /// </summary>
        protected float GetWeaponTargetPriority(BattleShip agent, Weapon weapon, float priorityPerShip)
        {
            float priority = 0f;
            foreach (Weapon w in agent.Weapons)
            {
                if (weapon != w && weapon.Target == w.Target)
                {
                    priority += priorityPerShip;
                }
            }
            return priority;
        }

        /// <summary>
        /// True when any of the agent's weapons, including the one being assigned, already aims at
        /// the target.
        /// </summary>
        protected bool IsAlreadyTargetet(BattleShip agent, BattleShip target)
        {
            foreach (Weapon weapon in agent.Weapons)
            {
                if (weapon.Target == target)
                    return true;
            }
            return false;
        }

        public virtual void CalcAvoidList(BattleShip agent, List<BattleShip> enemies)
        {
        }

        /// <summary>
        /// These scores apply only to ships in electronic range. The added 10 keeps in-range scores
        /// above the zero given to out-of-range or already-held ships, as long as HitPoints is
        /// above -10.
        /// </summary>
        public virtual float GetFriendlyElectronicPriority(BattleShip agent, BattleShip friend)
        {
            return 10 + friend.HitPoints;
        }

        public virtual float GetEnemyElectronicPriority(BattleShip agent, BattleShip enemy)
        {
            return 10 + enemy.HitPoints;
        }

        /// <summary>
        /// Fills empty target slots of each electronic whose effect targets friends or enemies;
        /// electronics of any other target type are skipped. Slot i is paired with the i-th ship in
        /// sorted order and is filled only when empty. So with slots [A, empty] and sorted ships
        /// [X, Y], slot 1 gets Y and X is passed over.
        /// </summary>
        public virtual void FindElectronicTargets(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            foreach (Electronic electronic in agent.Electronics)
            {
                if (electronic.SciElectronic.electronic.Effect.TargetType == LostEmpire.GameLogic.Sci_ElectronicsTargetType.Friendly)
                {

                    foreach (BattleShip friend in friends)
                    {
                        friend.Priority = 0;
                        // The agent itself keeps priority zero and sinks in the sort.
                        if (friend != agent)
                        {
                            if (agent.IsInRange(electronic.Range, friend))  // ship in electronic range
                                friend.Priority += GetFriendlyElectronicPriority(agent, friend);

                            foreach (ElectronicTarget target in electronic.Targets)
                            {
                                if (target.Target == friend)
                                {
                                    // A ship already held by one of this electronic's slots is
                                    // zeroed so it sorts behind new candidates.
                                    friend.Priority = 0;
                                    break;
                                }
                            }
                        }

                    }

                    friends.Sort(SortTargets);
                    int id = 0;
                    foreach (ElectronicTarget target in electronic.Targets)
                    {
                        if (id >= friends.Count)
                            break;
                        // Here an empty slot takes the friend at its rank whatever that friend's
                        // score, while the enemy branch below also requires a positive score.
                        if (target.Target == null)
                            target.Target = friends[id];
                        id++;
                    }
                }
                else if (electronic.SciElectronic.electronic.Effect.TargetType == LostEmpire.GameLogic.Sci_ElectronicsTargetType.Enemy)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        enemy.Priority = 0;

                        if (agent.IsInRange(electronic.Range, enemy))  // ship in electronic range
                            enemy.Priority += GetEnemyElectronicPriority(agent, enemy);

                        foreach (ElectronicTarget target in electronic.Targets)
                        {
                            if (target.Target == enemy)
                            {
                                enemy.Priority = 0;
                                break;
                            }
                        }
                    }

                    enemies.Sort(SortTargets);
                    int id = 0;
                    foreach (ElectronicTarget target in electronic.Targets)
                    {
                        if (id >= enemies.Count)
                            break;
                        // Only ships with a positive score, meaning in range and not already held,
                        // are assigned.
                        if (enemies[id].Priority > 0 && target.Target == null)
                            target.Target = enemies[id];
                        id++;
                    }
                }
            }
        }
    }
}
