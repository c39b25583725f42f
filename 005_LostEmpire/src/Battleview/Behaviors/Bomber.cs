namespace LostEmpire.Battleview.Behaviors
{
    using System.Collections.Generic;

    /// <summary>
    /// Bomber targeting: bombers go for the big ships. Every weapon without a target picks the
    /// fleet ship with the most hit points and attack power in reach; fighters, bombers and
    /// drones are only chosen when no fleet ship is left.
    /// </summary>
    internal class Bomber : ShipBehavior
    {
        public override Behavior BehaviorType
        {
            get { return Behavior.Bomber; }
        }

        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            agent.MainTarget = this.FindEnemyTargets(agent, enemies);
        }

        public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
        {
            foreach (Weapon weapon in agent.Weapons)
            {
                if (weapon.Target == null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        enemy.Priority = enemy.HitPoints + enemy.AttackPower;
                        enemy.Priority += this.GetTargetPriority(weapon, enemy, 2f);
                        // Nearer ships of the same worth come first.
                        enemy.Priority /= 1 + agent.DistanceToShip(enemy) / 1000f;

                        if (enemy.Type == BattleShip.ShipType.Ship)
                        {
                            enemy.Priority += 250000f;
                        }
                    }

                    if (enemies.Count > 0)
                    {
                        enemies.Sort(SortTargets);
                        weapon.Target = enemies[0];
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
