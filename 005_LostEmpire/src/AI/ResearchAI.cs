using System;
using System.Collections.Generic;

using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;

using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI
{
	class ResearchAI
	{
		#region Method - ResearchSpesificScience
		/// <summary>
		/// Setzt ein bestimmte Tech in den aktiv-Zustand
		/// Diese Tech wird nicht mit anderen Techs synchronisiert
		/// </summary>
		/// <param name="science">Tech which should be activated</param>
		public static void ResearchSpesificScience(GameLogic.Player player, IScience science)
		{
			if (science != null && !science.Active)
			{
				science.Active = true;
			}
		}
		#endregion

		#region Method - ResearchSciences()
		/// <summary>
		/// Setzt die zu setztenden Techs aus der toResearch-Queue in die BeeingResearched Queue
		/// und berechnet welche Tech aus dieser Queue die Tech ist, die wegrerforscht werden soll.
		/// </summary>
		public static void ResearchSciences(GameLogic.Player player)
		{
				// Moves queued sciences into the active set without duplicates before choosing
				// what to fund.
				while (player.ScienceToResearch.Count > 0)
				{
					IScience sc = (IScience)player.ScienceToResearch.Remove();

					if (!player.SciencesBeeingResearched.Contains(sc))
						player.SciencesBeeingResearched.Add(sc);
				}

				//Forschung
				DoResearch(player);
		}
		#endregion

		#region Method - DoResarch
		/// <summary>
		/// Kein zufällige Tech kann wegerforscht werden. Diese Methode rechnet welche techs ertszt nödig sind und
		/// welche Techs man wegforschen kann.
		///@see pg 104
		/// </summary>
		private static void DoResearch(GameLogic.Player player)
		{
			foreach (IScience sciToResearch in player.SciencesBeeingResearched)
			{
				// Activates a queued science only while the active sciences still need less than
				// the turn bonus plus invested credits.
				if (CalcNeededNextTurn(player) < player.ScienceTurnBonus + player.CreditsUsedForScience)
				{
					ResearchSpesificScience(player, sciToResearch);
				}
			}
			ResearchOther(player);
		}
		#endregion

		#region Method- ResearchConstant
		/// <summary>
		/// Picks the sciences to research for the player by priority and available research output.
		/// </summary>
		/// <param name="player"></param>
		public static void ResearchOther(GameLogic.Player player)
		{
			PQueue<IScience, float> nextToResearch = new PQueue<IScience, float>();
			List<ISciGroup> militarySciGroups = new List<ISciGroup>();
			int i = 0;

			//this is done to exlude militaryweapon groups since we want to use the Professionsystem
			//to determine which weapon group we select;
			//translation: using the game particular information that all scigroups related to 
			// weapons deal with all weapon-types at once to decrease the number of scigroups to handle overall
			// -> makes algo simpler

			foreach (ISciGroup militarySciGroup in player.AllSciGroups)
			{
				if (militarySciGroup.ScienceArea == Sci_Areas.EnergyWeapons)
				{
					militarySciGroups.Add(militarySciGroup);
				}
				else if (militarySciGroup.ScienceArea == Sci_Areas.AntimatterWeapons)
				{
					militarySciGroups.Add(militarySciGroup);
				}
				else if (militarySciGroup.ScienceArea == Sci_Areas.MissileWeapons)
				{
					militarySciGroups.Add(militarySciGroup);
				}
				else if (militarySciGroup.ScienceArea == Sci_Areas.PlasmaWeapons)
				{
					militarySciGroups.Add(militarySciGroup);
				}
				else if (militarySciGroup.ScienceArea == Sci_Areas.PlanetaryWeapons)
				{
					militarySciGroups.Add(militarySciGroup);
				}
				else if (militarySciGroup.ScienceArea == Sci_Areas.Shields)
				{
					militarySciGroups.Add(militarySciGroup);
				}
			}

			// Non-weapon groups are handled here; weapon and shield groups follow below with their
			// own area level check.
			foreach (ISciGroup sciGroup in player.AllSciGroups)
			{
				if (!militarySciGroups.Contains(sciGroup))
				{
					//difference to sci(srt)Level of the upper two teches
					int maxLevel = 0;
					int indexMaxLevel = -1;
					int minLevel = int.MaxValue;
					int indexMinLevel = -1;
					List<IScience> sciToResearchMultiProf = new List<IScience>();
					i = 0;

					foreach (IScience science in sciGroup)
					{
						// Sciences not explicitly queued are switched off so the cost sum below
						// counts only chosen ones.
						if (!player.SciencesBeeingResearched.Contains(science))
							science.Active = false;

						if (player.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
						{
							//check which scis could be researched if area levels higher
							if (player.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
								sciToResearchMultiProf.Add(science);

							if (science.Level > maxLevel)
							{
								maxLevel = science.Level;
								indexMaxLevel = i;
							}
							else if (science.Level <= minLevel) //shares also combines first and second place
							{
								minLevel = science.Level;
								indexMinLevel = i;
							}
						}
						i++;
					}

					if (sciToResearchMultiProf.Count == 1)
					{
						IScience scienceTmp = sciToResearchMultiProf[0];
						nextToResearch.Enqueue(scienceTmp, -scienceTmp.NextLevelCosts());
					}

					if (indexMaxLevel == -1 || maxLevel == 0)
					{
						//In case of level 0 or all techs are already active (not possible to
						//boost further) randomly pick a number between 0 and indexmax number
						indexMaxLevel = modInitiate.Random.Next(0, sciGroup.Length - 1);
					}
					if (indexMinLevel == -1)
					{
						//Randomly pick a tech with its level -> can only be 0 in this case! (or 1?)
						//remark: ok -> max - min > 0 if only one or all techs are 'activated'
						//translation: a random number is calculated which is greater than the index of 
						// tech with the highest level -> prevents from randomly selecting this directly 
						// selecting this tech which is math. impossible to researcher in second place
						// this time. due too the fact this tech has the biggest tech of 'all' techs
						// within this sciencegroup
						indexMinLevel = modInitiate.Random.Next(0, sciGroup.Length - 1);
						//should also work anyway without this
						if (indexMaxLevel != 0)
						{
							// Redraws until the two picks differ, so the level gap compares two
							// distinct techs.
							while (indexMinLevel == indexMaxLevel)
							{
								indexMinLevel = modInitiate.Random.Next(0, sciGroup.Length - 1);
							}
						}
					}
					IScience sciMax = sciGroup[indexMaxLevel];
					IScience sciMin = sciGroup[indexMinLevel];
					//remark: if index min = index max this condition is true by default
					//translation: standard; prio; combination to meet condition 
					//both techs have a different level
					int y = sciMax.Level - sciMin.Level;

					// A gap below 3 levels keeps pushing the leading tech; a larger gap makes the
					// lagging tech catch up.
					if (y < 3)
					{
						//diff to maxTech not too high -> prio low
						//research best tech
						nextToResearch.Enqueue(sciGroup[indexMaxLevel], -sciMax.NextLevelCosts());
					}
					else
					{
						nextToResearch.Enqueue(sciGroup[indexMinLevel], -sciMin.NextLevelCosts());
					}
				}
			}
			//if the number of scigroups* -techs is even the decision making is done differently.
			//since the number of weapon techs is uneven. The value added to the foritication score
			//for prof. will match the number of techs in the group of all techs related to weapons

			foreach (ISciGroup weaponsSciGroup in militarySciGroups)
			{
				//difference to sci(srt)Level of the upper two teches
				int maxLevel = 0;
				int indexMaxLevel = -1;
				int minLevel = int.MaxValue;
				int indexMinLevel = -1;
				i = 0;
				List<IScience> sciToResearchMultiProf = new List<IScience>();

				foreach (IScience science in weaponsSciGroup)
				{
					//check which scis could be researched if area levels higher
					if (player.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
						sciToResearchMultiProf.Add(science);

					if (!player.SciencesBeeingResearched.Contains(science))
						science.Active = false;

					if (science.Level > maxLevel)
					{
						maxLevel = science.Level;
						indexMaxLevel = i;
					}
					else if (science.Level <= minLevel)
					{
						minLevel = science.Level;
						indexMinLevel = i;
					}
					i++;
				}

				if (sciToResearchMultiProf.Count == 1)
				{
					IScience scienceTmp = sciToResearchMultiProf[0];
					nextToResearch.Enqueue(scienceTmp, -scienceTmp.NextLevelCosts());
				}

				if (indexMaxLevel == -1 || maxLevel == 0)
				{
					//In case of level 0 or all techs are already active (not possible to
					//boost further) randomly pick a number between 0 and indexmax number
					indexMaxLevel = modInitiate.Random.Next(0, weaponsSciGroup.Length - 1);
				}
				if (indexMinLevel == -1)
				{
					//Randomly pick a tech with its level -> can only be 0 in this case! (or 1?)
					//remark: ok -> max - min > 0 if only one or all techs are 'activated'
					indexMinLevel = modInitiate.Random.Next(0, weaponsSciGroup.Length - 1);
					//should also work anyway without this
					if (indexMaxLevel != 0)
					{
						while (indexMinLevel == indexMaxLevel)
						{
							indexMinLevel = modInitiate.Random.Next(0, weaponsSciGroup.Length - 1);
						}
					}
				}
				IScience sciMax = weaponsSciGroup[indexMaxLevel];
				IScience sciMin = weaponsSciGroup[indexMinLevel];
				//remark: if index min = index max this condition is true by default
				//translation: standard; prio;
				//both techs have a different level
				int y = sciMax.Level - sciMin.Level;

				if (y < 3)
				{

					//diff to maxTech not too high -> prio low
					//research best tech
					if (player.GetAreaLevel(sciMax.Data.ScienceArea) >= sciMax.Data.AreaLevel)
						nextToResearch.Enqueue(sciMax, -sciMax.NextLevelCosts());
				}
				else
				{
					if (player.GetAreaLevel(sciMin.Data.ScienceArea) >= sciMin.Data.AreaLevel)
						nextToResearch.Enqueue(sciMin, -sciMin.NextLevelCosts());
				}
			}

			i = 0;

			// Each science is tried alone: it is funded if half of the cost beyond the turn bonus
			// is under total output. Example: needed 300, bonus 100, output 120 gives 100 < 120,
			// so it is funded.
			while (nextToResearch.Count > 0)
			{
				PQueueItem<IScience, float> pqi = nextToResearch.Dequeue();
				IScience sci = pqi.Value;
				sci.Active = true;
				//concept: we pick up a science and activate it to see if the sum is below
				//the bonusresearchpoints +points invested per turn
				//if this is the case the science reseach if it isnt we deactivate it again and use it later in
				//the case that research money is available
				if ((CalcNeededNextTurn(player) -
					player.ScienceTurnBonus) / 2 < player.TotalScienceOutput)
				{
					sci.Active = false;
					ResearchSpesificScience(player, sci);
				}
				else
					sci.Active = false;
				i++;
			}
			// The loop above empties the queue, so this branch never runs.
			if (nextToResearch.Count > 0)
			{
				if (CalcNeededNextTurn(player) - player.ScienceTurnBonus < player.TotalScienceOutput / 2)
				{
					IScience sci = nextToResearch.Dequeue().Value;
					ResearchSpesificScience(player, sci);
				}
			}
		}
		#endregion

		#region Method - PauseTech
		/// <summary>
		/// Deactivate the tech
		/// </summary>
		/// <param name="science"></param>
		private static void PauseScience(GameLogic.Player player, IScience science)
		{
			if (science != null && science.Active)
			{
				science.Active = false;
			}
		}
		#endregion

		#region Method - CalcNeededNextTurn
		/// <summary>
		/// @see pg 114
		/// Rechnet aus wieviel in der nächsten Runde für die techs gebraucht wird.
		/// </summary>
		/// <returns>Wieviele Forschungspunkte in der nächsten Runde zum Weiterforschen gebraucht werden</returns>
		private static int CalcNeededNextTurn(GameLogic.Player player)
		{
			// Sums the points every active science still needs to reach its next level.
			int result = 0; //how many needed points are needed in the next round to update
			//awarded by uss,starbase or colony;
			foreach (IScience sc in player.AllSciences.Values)
			{
				if (sc.Active)
				{
					result += sc.NextLevelCosts() - sc.Progress;
				}
			}
			return result;
		}
		#endregion
	}
}
