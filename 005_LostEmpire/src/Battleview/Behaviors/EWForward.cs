/*
 * Drives an electronic-warfare ship that keeps close to a friendly ship. Each Update assigns enemy
 * targets through the base behavior and keeps a living friend as MainTarget. That friend is chosen
 * by a score that adds 10000 for Wolf-role ships to their hit points. The ship stops once the
 * friend is within its maximum electronic range, moves otherwise, and then hands out electronic
 * targets using the two priority methods below.
 */
namespace LostEmpire.Battleview.Behaviors
{
    using System;
    using System.Collections.Generic;

    using LostEmpire.GameLogic;

    internal class EWForward : ShipBehavior
    {
        public override Behavior BehaviorType
        {
            get
            {
                return Behavior.EWForward;
            }
        }

        public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
        {
            this.FindEnemyTargets(agent, enemies);

            // Keeps following the current MainTarget while it is alive and only searches again
            // once it is null or dead.
            if (agent.MainTarget == null || (agent.MainTarget != null && !agent.MainTarget.Alive))
            {
                // May return null when the agent has no other friend, in which case the movement
                // block below is skipped.
                agent.MainTarget = this.FindFriendToFollow(agent, friends);
            }

            if (agent.MainTarget != null)
            {
                if (agent.IsInRange(agent.MaxElectronicRange, agent.MainTarget))
                {
                    agent.StopMoving();
                }
                else
                {
                    agent.StartMoving();
                }
            }

            this.FindElectronicTargets(agent, friends, enemies);
        }

        private BattleShip FindFriendToFollow(BattleShip agent, List<BattleShip> friends)
        {
            foreach (BattleShip friend in friends)
            {
                // Overwrites the Priority stored on each friend. Example: a Wolf with 300 hit
                // points scores 10300, any other ship just its hit points.
                friend.Priority = friend.HitPoints;

                if (friend.Ship != null && friend.Ship.Role == Role.Wolf)
                {
                    friend.Priority += 10000;
                }
            }

            // Sorts the caller's list in place by SortTargets, then takes the first entry that is
            // not the agent itself.
            friends.Sort(SortTargets);

            foreach (BattleShip friend in friends)
            {
                if (friend != agent)
                {
                    return friend;
                }
            }

            return null;
        }

        public override float GetFriendlyElectronicPriority(BattleShip agent, BattleShip friend)
        {
            // Example: the followed friend gets another 10000, so a followed Wolf with 200 hit
            // points scores 20210.
            float priority = 10f + friend.HitPoints;

            if (friend.Ship != null && friend.Ship.Role == Role.Wolf)
            {
                priority += 10000;
            }

            if (agent.MainTarget == friend)
            {
                priority += 10000;
            }

            return priority;
        }

        public override float GetEnemyElectronicPriority(BattleShip agent, BattleShip enemy)
        {
            float priority = 10f + enemy.HitPoints;

            // Adds 30 when the base IsAlreadyTargetet check holds for this enemy and the followed
            // friend.
            if (agent.MainTarget != null && this.IsAlreadyTargetet(enemy, agent.MainTarget))
            {
                priority += 30f;
            }

            return priority;
        }
    }
}
