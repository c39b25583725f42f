/*
 * Drives a hunting ship each update: it gives a target to every weapon lacking one, takes the most
 * powerful weapon's target as the main target, picks electronic targets, and builds an avoid list.
 * Targeting and avoidance both score enemies in the shared Priority field and sort the shared
 * enemies list in place, so its order changes for later callers.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.Battleview.Behaviors
{
    class Hunter : ShipBehavior
    {
        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            agent.MainTarget = FindEnemyTargets(agent, enemies);
            FindElectronicTargets(agent, friends, enemies);


            if (enemies.Count > 1)
            {
                CalcAvoidList(agent, enemies);
            }

        }

        public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
        {
            foreach(Weapon weapon in agent.Weapons)
            {
                // Only weapons without a target are reassigned; existing targets persist across
                // updates.
                if(weapon.Target == null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        // Score rises with electronic warfare power weighted by ten, and falls
                        // with hull defense and distance.
                        enemy.Priority = enemy.ElectronicWarfarePower * 10;

                        if (enemy.Ship != null)
                        {
                            enemy.Priority += 1 / enemy.Ship.HullDesign.DefensivePower;
                         
                        }
                        enemy.Priority /= agent.DistanceToShip(enemy);

                        
                    }
                    if (enemies.Count > 0)
                    {
                        // Each untargeted weapon recomputes the same scores and takes the first
                        // enemy after sorting, so such weapons generally share one target.
                        enemies.Sort(this.SortTargets);

                        weapon.Target = enemies[0];
                    }
                }
            }

            if (agent.MostPowerfulWeapon != null)
            {
                return agent.MostPowerfulWeapon.Target;
            }
            else
            {
                return null;
            }
        }


        private bool IsShipAHunterTarget(BattleShip ship)
        {
            return (ship.Behavior is UnArmed || ship.Behavior is EWDefensive);
        }


        public override Behavior BehaviorType
        {
            get { return Behavior.Hunter; }
        }


        public override void CalcAvoidList(BattleShip agent, List<BattleShip> enemies)
        {
            agent.AvoidList.Clear();
            foreach (BattleShip enemy in enemies)
            {
                enemy.Priority = enemy.AttackPower;
                    enemy.Priority /= agent.DistanceToShip(enemy);

            }
            enemies.Sort(this.SortTargets);

            // Half the enemies, rounded down, are avoided; five enemies put the first two after
            // sorting on the list.
            for (int i = 0; i < enemies.Count / 2; i++)
            {
                agent.AvoidList.Add(enemies[i]);
            }

        }


    }
}
