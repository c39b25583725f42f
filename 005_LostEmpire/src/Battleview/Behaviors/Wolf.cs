/*
 * Every weapon without a target gets its own best-scored enemy, and the most powerful weapon's
 * target becomes the main target. Movement is adjusted only when AngleOfAttack is at or below
 * -0.995: the ship stops once every targeted weapon is in range and keeps moving otherwise.
 */
using System;
using System.Collections.Generic;

using LostEmpire.GameLogic;

namespace LostEmpire.Battleview.Behaviors
{
	internal class Wolf : ShipBehavior
	{
		public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
		{
			agent.MainTarget = FindEnemyTargets(agent, enemies);
			FindElectronicTargets(agent, friends, enemies);
  
			// Do not drive the ship back if the angle of attack is too big
			if (agent.AngleOfAttack <= -0.995)
			{
				// Weapons without a target are ignored, so a ship with no targeted weapons stops.
				bool allInAttackRange = true;
				foreach (Weapon weapon in agent.Weapons)
				{
					if (weapon.Target != null)
					{
						if (!agent.IsInRange(weapon, weapon.Target))
						{
							allInAttackRange = false;
							break;
						}
					}  
				}
      
				if (allInAttackRange)
				{
					agent.StopMoving();
				}
				else
				{
					agent.StartMoving();
				}
			}	
		}

		public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
		{
			foreach (Weapon weapon in agent.Weapons)
			{
				if (weapon.Target == null)
				{
					foreach (BattleShip enemy in enemies)
					{
						// Scores are recomputed for each weapon because the shield and target
						// priorities depend on the weapon; the enemies list is then sorted in
						// place.
						enemy.Priority = enemy.AttackPower;
						enemy.Priority += enemy.EnemiesTargetetMe;
						enemy.Priority += GetTargetShieldPriority(weapon,enemy);
						enemy.Priority += GetTargetPriority(weapon,enemy, 10);
					}
					if (enemies.Count > 0)
					{
						enemies.Sort(new Comparison<BattleShip>(this.SortTargets));
						BattleShip mainTarget = enemies[0];
						weapon.Target = mainTarget;
					}
					else
					{
						weapon.Target = null;
					}
				}
			}
			// Returns null when the ship has no most powerful weapon.
			if (agent.MostPowerfulWeapon != null)
			{
				return agent.MostPowerfulWeapon.Target;
			}
			else
			{
				return null;
			}
		}

		public override Behavior BehaviorType
		{
			get 
			{
				return Behavior.Wolf;
			}
		}
	}
}
