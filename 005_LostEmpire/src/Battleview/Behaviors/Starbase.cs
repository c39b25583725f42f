/*
 * Each update stores the enemy weapon-targeting result as the main target, then chooses electronic
 * targets; it never calls StartMoving or StopMoving.
 */
using System.Collections.Generic;

using LostEmpire.GameLogic;

namespace LostEmpire.Battleview.Behaviors
{
	class Starbase : ShipBehavior
	{
		public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
		{
			agent.MainTarget = FindEnemyTargets(agent, enemies);
			FindElectronicTargets(agent, friends, enemies);
		}

		public override Behavior BehaviorType
		{
			get 
			{
				return Behavior.Starbase;
			}
		}
	}
}
