/*
 * Battle behavior that points a ship at whoever threatens its vulnerable allies. Update first lets
 * FindEnemyTargets give each idle weapon the top-scored enemy. It then scores every friend by the
 * enemy weapons aimed at it, picks the first friend after sorting, and switches to the first
 * sorted enemy that aims at that friend if that enemy's score is positive. Ship Priority fields
 * and the order of the passed lists are overwritten along the way.
 */
namespace LostEmpire.Battleview.Behaviors
{
	using System;
	using System.Collections.Generic;
	using Microsoft.DirectX;
	using LostEmpire.AI.FuzzyLogic.FuzzySets;
	
	/// <summary>
	///	Guardian will target the vessel that will do the most damage to others
	/// </summary>
	class Guardian : ShipBehavior
	{
		public override void Update(BattleShip agent, List<BattleShip> friends, List<BattleShip> enemies)
		{
			BattleShip temp=FindEnemyTargets(agent, enemies);
			// Find what friendly vessels needs to be minded
			FindElectronicTargets(agent, friends, enemies);
			float temp2;

			foreach (BattleShip friend in friends)
			{
				friend.Priority=0;
				if (IsShipOneToProtect(friend))
				{
					friend.Priority+=5;
				}
				// Check if anyone is targeting this friend
				foreach (BattleShip enemy in enemies)
				if (enemy.Paralyzed==false) 
				{
					foreach (Weapon weapon in enemy.Weapons)
					{
						if (weapon.Target==friend)
						{
							// An enemy with AttackPower 10 and HitPoints 5 adds 2 per weapon aimed
							// at the friend, or 4 if in range; two such weapons, one of them in
							// range, add 6.
							temp2=enemy.AttackPower/enemy.HitPoints;
							friend.Priority+=temp2;
							if (enemy.IsInRange(weapon, friend))
							{
								friend.Priority+=temp2;
							}
						}
					}
				}
			}

			if (friends.Count>0)
			{
				friends.Sort(new Comparison<BattleShip>(SortTargets));
				agent.MainTarget=friends[0];
			}
			else
			{
				// With no friends, the main target falls back to the target of the most powerful
				// weapon from FindEnemyTargets, which may be null.
				agent.MainTarget=temp;
			}
			
			if (agent.MainTarget!=null)
			{
				foreach (BattleShip enemy in enemies)
				{
					enemy.Priority=0;
					foreach (Weapon weapon in enemy.Weapons)
					{
						if (weapon.Target==agent.MainTarget)
						{
							if (enemy.Behavior is Hunter || enemy.IsInRange(weapon, agent.MainTarget))
							{
								enemy.Priority+=enemy.AttackPower+enemy.EnemiesTargetetMe*5;
							}
						}
					}
				}
				if (enemies.Count>0)
				{
					enemies.Sort(new Comparison<BattleShip>(SortTargets));
					// The friend stays the main target unless the first sorted enemy scored above
					// 0.
					if (enemies[0].Priority>0)
					{
						agent.MainTarget=enemies[0];
					}
				}
				else
				{
					agent.MainTarget=temp;
				}
			}
			
			if (agent.MainTarget!=null)
			{
				// Sharing the agent's Friends list marks the target as an ally, and only then is
				// its position stored in TargetRemember.
				if (agent.MainTarget.Friends==agent.Friends)
				{
					agent.TargetRemember=agent.MainTarget.Position;
				}
			}
		}
		
		public override BattleShip FindEnemyTargets(BattleShip agent, List<BattleShip> enemies)
		{
			foreach (Weapon weapon in agent.Weapons)
			{
				if (weapon.Target==null)
				{
					foreach (BattleShip enemy in enemies)
					{
						enemy.Priority=enemy.AttackPower;
						enemy.Priority+=EnemyHasTargetetAProtected(enemy, agent.Friends, 1);
						if (enemy.Behavior is Hunter)
						{
							enemy.Priority+=2;
						}
						// Example: AttackPower 6, plus 2 for aiming at protected ships, plus 2 as
						// a Hunter gives 10; a distance of 5 makes that 2, and a distance of 4
						// from its own main target makes it 0.5.
						enemy.Priority/=agent.DistanceToShip(enemy);
						if (enemy.MainTarget!=null)
						{
							enemy.Priority/=enemy.DistanceToShip(enemy.MainTarget);
						}
					}
					if (enemies.Count>0)
					{
						enemies.Sort(new Comparison<BattleShip>(SortTargets));
						weapon.Target=enemies[0];
					}
				}
			}
			
			if (agent.MostPowerfulWeapon!=null)
			{
				return agent.MostPowerfulWeapon.Target;
			}
			
			return null;
		}
		
		public float EnemyHasTargetetAProtected(BattleShip enemy, List<BattleShip> friends, float priorityMultiplier)
		{
			float temp=0;
			// Check if enemy has targetet anything that should be protected
			foreach (Weapon weapon in enemy.Weapons)
			{
				// The break caps the weapon bonus at one multiplier, so the result is 0, 1 or 2
				// times priorityMultiplier.
				if (weapon.Target!=null)
				if (IsShipOneToProtect(weapon.Target)
				&& enemy.IsInRange(weapon, weapon.Target))
				{
					temp+=priorityMultiplier;
					break;
				}
			}
			
			if (enemy.MainTarget!=null)
			if (IsShipOneToProtect(enemy.MainTarget))
			{
				temp+=priorityMultiplier;
			}
			
			return temp;
		}
		
		public Vector3 FindGuardianCoord(BattleShip agent, List<BattleShip> friends)
		{
			Vector3 temp=new Vector3(0.0f, 0.0f, 0.0f);;
			int cnt=0;
			foreach (BattleShip friend in friends)
			{
				if (IsShipOneToProtect(friend))
				{
					temp += friend.Position;
					cnt++;
				}
			}
			// Averages the positions of protected friends; with none, the origin is returned.
			if (cnt>0)
			{
				temp *= 1.0f/cnt;
			}
			return temp;
		}
		
		/// <summary>
		/// Check if this is a ship we want to protect, for example intrumentation
		/// ships that lower furune enemy ships accuracy.
		/// </summary>
		private bool IsShipOneToProtect(BattleShip ship)
		{
			return ship.Behavior is Sniper || 
				ship.Behavior is Surgeon ||
				ship.Behavior is EWDefensive ||
				ship.Behavior is UnArmed;
		}
		
		public override Behavior BehaviorType
		{
			get { return Behavior.Guardian; }
		}
	}
}
