/*
 * Steers a ship with no weapons. It still picks enemy and electronic targets, then makes the
 * highest-ranked friend its main target, stopping once within range 100 of it and moving
 * otherwise.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.Battleview.Behaviors
{
    class UnArmed : ShipBehavior
    {
        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            FindEnemyTargets(agent, enemies);
            FindElectronicTargets(agent, friends, enemies);
            agent.MainTarget = FindFriendToFollow(agent, friends);

            if (agent.MainTarget != null)
            {
                if (agent.IsInRange(100, agent.MainTarget))
                {
                    agent.StopMoving();
                }
                else
                {
                    agent.StartMoving();
                }
            }
        }

        /// <summary>
        /// Scores every friend, then sorts the list in place, so the caller's friends list is
        /// reordered. Priority starts at attack power, and EWDefensive ships add 1000. Guardians
        /// add 1000 only when already within range 100, so a nearby guardian with power 40 scores
        /// 1040. Friends with no Ship stay at 0. Returns index 0 after SortTargets, or null for an
        /// empty list.
        /// </summary>
        private BattleShip FindFriendToFollow(BattleShip agent, List<BattleShip> friends)
        {
            foreach (BattleShip f in friends)
            {
                f.Priority = 0;
                if (f.Ship != null)
                {
                    f.Priority = f.AttackPower;
                    if (f.Ship.Role == GameLogic.Role.EWDefensive)
                    {
                        f.Priority += 1000;
                    }
                    if (f.Ship.Role == GameLogic.Role.Guardian)
                    {
                        if (agent.IsInRange(100, f))
                        {
                            f.Priority += 1000;
                        }
                    }
                }
            }
            friends.Sort(SortTargets);
            if (friends.Count > 0)
            {
                return friends[0];
            }

            return null;
        }
        public override Behavior BehaviorType
        {
            get { return Behavior.Unarmed; }
        }
    }
}
