/*
 * Gives a fighter a target for each weapon that lacks one, by scoring every enemy and taking the
 * first after sorting. The ship's main target then becomes the target of its most powerful weapon,
 * or null if it has none.
 */
namespace LostEmpire.Battleview.Behaviors
{
    using System;
    using System.Collections.Generic;

    using LostEmpire.GameLogic;

    internal class Fighter : ShipBehavior
    {
        public override Behavior BehaviorType
        {
            get
            {
	            return Behavior.Fighter;
            }
        }

        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            agent.MainTarget = this.FindEnemyTargets(agent, enemies);
        }

        public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
        {
            foreach (Weapon weapon in agent.Weapons)
            {
                // Weapons that already have a target keep it; only untargeted weapons are given a
                // new one.
                if (weapon.Target == null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        // Priorities are recomputed for each untargeted weapon, because the shield
                        // and target terms depend on the weapon.
                        enemy.Priority = enemy.AttackPower + enemy.EnemiesTargetetMe;

                        float distance = agent.DistanceToShip(enemy);
                        // Divides by distance only when distance over speed is under 100. Example:
                        // 500 units at speed 10 gives 50, so the priority is divided by 500.
                        if (distance / agent.Velocity.Length() < 100f)
                        {
                            enemy.Priority /= distance;
                        }

                        enemy.Priority += this.GetTargetShieldPriority(weapon, enemy);
                        enemy.Priority += this.GetTargetPriority(weapon, enemy, 2f);

                        // Every ship that is not a Starbase gets 250000 added, so ordinary ships
                        // score far above starbases.
                        if (enemy.HullClass != HullClasses.Starbase)
                        {
                            enemy.Priority += 250000f;
                        }
                    }

                    if (enemies.Count > 0)
                    {
                        // Sorts the caller's enemies list in place by SortTargets and takes the
                        // first entry.
                        enemies.Sort(SortTargets);
                        weapon.Target = enemies[0];
                    }
                    else
                    {
                        weapon.Target = null;
                    }
                }
            }

            if (agent.MostPowerfulWeapon != null)
            {
                return agent.MostPowerfulWeapon.Target;
            }

            return null;
        }
    }
}
