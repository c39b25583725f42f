/*
 * Surgeon combat behavior: each update it chooses a target for every weapon and then holds
 * position once its chosen main target is in reach. Enemies are scored per weapon from their
 * electronic warfare power, how many ships already target them, how close their size is to one
 * class above the agent's, and their distance, plus the weapon-specific shield and target terms.
 * The main target is whatever the most powerful weapon picked. When that target lies inside 95% of
 * that weapon's range the ship stops and avoids the target; otherwise it clears its avoid list and
 * moves.
 */
using System;
using System.Collections.Generic;
using LostEmpire.Battleview.Behaviors;
using LostEmpire.Battleview;

namespace LostEmpire.Battleview.Behaviors
{
    class Surgeon : ShipBehavior
    {
        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            agent.MainTarget = FindEnemyTargets(agent, enemies);
            FindElectronicTargets(agent, friends, enemies);
            if (agent.MainTarget != null)
            {
                // Comparing squared distances avoids a square root; e.g. range 100 gives a stop
                // radius of 95, compared as 9025.
                float distance = agent.MostPowerfulWeapon.Range * .95f;
                float distanceSq = distance * distance;
                if (agent.DistanceToShipSq(agent.MainTarget) < distanceSq)
                {
                    agent.AvoidList.Clear();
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
            foreach (Weapon weapon in agent.Weapons)
            {
                foreach (BattleShip ship in enemies)
                {
                    ship.Priority = ship.ElectronicWarfarePower * 100 +
                        ship.EnemiesTargetetMe;
                    // Size term peaks for enemies one size above the agent: agent size 2 and enemy
                    // size 4 gives 1/|4-3| = 1, enemy size 6 gives 1/3.
                    ship.Priority += 1.0f / Math.Abs(ship.Size - (agent.Size + 1));
                    // Dividing by distance favours nearer ships; the weapon-specific terms below
                    // are added afterwards and are not distance-scaled.
                    ship.Priority /= agent.DistanceToShip(ship);
                    ship.Priority += GetTargetShieldPriority(weapon, ship);
                    ship.Priority += GetTargetPriority(weapon, ship, 2.0f);
                }

                if (enemies.Count > 0)
                {
                    // Sorting reorders the caller's enemy list in place, and it is re-sorted for
                    // every weapon because scores depend on the weapon.
                    enemies.Sort(new System.Comparison<BattleShip>(SortTargets));
                    weapon.Target = enemies[0];
                }
                else
                {
                    weapon.Target = null;
                }
            }

            // With no most powerful weapon there is no main target, so Update skips all movement
            // decisions.
            if (agent.MostPowerfulWeapon != null)
            {
                return agent.MostPowerfulWeapon.Target;
            }

            return null;
        }

        public override Behavior BehaviorType
        {
            get { return Behavior.Surgeon; }
        }
    }
}
