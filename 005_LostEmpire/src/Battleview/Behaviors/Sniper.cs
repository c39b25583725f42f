/*
 * Drives a ship that attacks from long range. Each weapon without a target gets the enemy with the
 * top weighted priority. The ship's main target is whatever its strongest weapon is aimed at. The
 * ship stops once that target is within 95% of the weapon's range and keeps moving otherwise.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LostEmpire.GameLogic;

namespace LostEmpire.Battleview.Behaviors
{
    class Sniper : ShipBehavior
    {
        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            agent.MainTarget = FindEnemyTargets(agent, enemies);
            FindElectronicTargets(agent, friends, enemies);

            if (agent.MainTarget != null)
            {
                // The 5% margin keeps the target inside range before the ship stops, e.g. a range
                // of 200 gives 190. Squared values (36100) are compared, so no square root is
                // needed.
                float range = agent.MostPowerfulWeapon.Range * 0.95f;
                float rangeSquared = range * range;
                // This is reached only when MainTarget is non-null, which FindEnemyTargets returns
                // only when MostPowerfulWeapon exists.
                if (agent.DistanceToShipSq(agent.MainTarget) < rangeSquared)
                {
                    agent.AvoidList.Clear();
                    // The avoid list now holds only the current target.
                    agent.AvoidList.Add(agent.MainTarget);
                    agent.StopMoving();
                }
                else
                {
                    agent.AvoidList.Clear();
                    agent.StartMoving();
                }
            }
        }

        public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
        {
            // Weapons that already have a target keep it; only idle weapons are retargeted.
            foreach (Weapon weapon in agent.Weapons)
            {
                if (weapon.Target == null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        // Priorities are recomputed for each idle weapon because the shield term
                        // depends on the weapon. Attack power counts ten times.
                        enemy.Priority = enemy.AttackPower * 10f;
                        enemy.Priority += GetTargetShieldPriority(weapon, enemy);
                        enemy.Priority += GetTargetPriority(weapon, enemy, 2.0f);
                    }

                    // Sort 'em out!
                    if (enemies.Count > 0)
                    {
                        // The caller's enemies list is sorted in place, and the first entry after
                        // sorting becomes the target.
                        enemies.Sort(new Comparison<BattleShip>(SortTargets));
                        weapon.Target = enemies[0];
                    }
                    else
                        weapon.Target = null;
                }
            }
            // Returns null when the ship has no most powerful weapon, so Update does nothing
            // further.
            if (agent.MostPowerfulWeapon != null)
                return agent.MostPowerfulWeapon.Target;
            else
                return null;
        }

        public override Behavior BehaviorType
        {
            get { return Behavior.Sniper; }
        }
    }
}
