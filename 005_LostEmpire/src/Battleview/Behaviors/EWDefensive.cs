/*
 * Drives a defensive electronic-warfare ship: each update it picks enemy weapon targets, then, if
 * it has no living main target, adopts a friendly ship as main target and escorts it, stopping
 * once that friend is within electronic range. Friends score by hit points plus a large bonus for
 * the Sniper or Surgeon role, so those ships are favoured both as escorts and for electronic
 * support.
 */
using System;
using System.Collections.Generic;

using LostEmpire.GameLogic;

namespace LostEmpire.Battleview.Behaviors
{
	class EWDefensive : ShipBehavior
	{
		public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
		{
			// The return value is discarded, because the main target here is the escorted friend
			// rather than an enemy.
			FindEnemyTargets(agent, enemies);
			
			if ((agent.MainTarget == null) || 
				((agent.MainTarget != null) && (!agent.MainTarget.Alive)))
			{
				agent.MainTarget = FindFriendToFollow(agent, friends);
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
			
			FindElectronicTargets(agent, friends, enemies);
		}

		private BattleShip FindFriendToFollow(BattleShip agent, List<BattleShip> friends)
		{
			foreach (BattleShip friend in friends)
			{
				if ((object)friend != (object)agent)
				{
					// The agent itself is skipped, so its Priority keeps an earlier value and may
					// still sort first; the return below handles that case.
					friend.Priority = friend.HitPoints;

					if (friend.Ship != null)
					{
						if ((friend.Ship.Role == Role.Sniper) ||
							(friend.Ship.Role == Role.Surgeon))
						{
							friend.Priority += 10000;
						}
					}
				}
			}

			// Sorts the caller's list in place.
			friends.Sort(new Comparison<BattleShip>(this.SortTargets));

			if (friends.Count > 0)
			{
				return ((object)friends[0] != (object)agent) ? friends[0] : ((friends.Count > 1) ? friends[1] : null);
			}
			else
			{
				return null;
			}
		}

		public override float GetFriendlyElectronicPriority(BattleShip agent, BattleShip friend)
		{
			float priority = 100 + friend.HitPoints;

			if (friend.Ship != null)
			{
				if ((friend.Ship.Role == Role.Sniper) ||
					(friend.Ship.Role == Role.Surgeon))
				{
					priority += 10000;
				}
			}

			// Second priority is friend is my main target - electronic attack is prefered in that case!
			if ((object)agent.MainTarget == (object)friend)
			{
				// Example: a 50 HP Sniper that is also the escorted friend scores 100 + 50 + 10000
				// + 10000 = 20150.
				priority += 10000;
			}

			return priority;
		}

		public override float GetEnemyElectronicPriority(BattleShip agent, BattleShip enemy)
		{
			float priority = 10 + enemy.HitPoints;

			// First priority is focussed on already targeted enemies...
			if (agent.MainTarget != null)
			{
				if (IsAlreadyTargetet(enemy, agent.MainTarget))
				{
					// Example: a 40 HP enemy scores 50, or 80 when IsAlreadyTargetet holds for the
					// main target.
					priority += 30;
				}
			}

			return priority;
		}

		public override Behavior BehaviorType
		{
			get 
			{
				return Behavior.EWDefensive;
			}
		}
	}
}
