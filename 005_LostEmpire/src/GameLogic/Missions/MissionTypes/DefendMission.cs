/*
 * Runs a mission in which the owner must keep one of its colonized systems for a fixed number of
 * turns. The system is chosen as the owner's non-capital system closest to its capital, and
 * accepting the mission makes the opposing immortal attack it. Each Update counts down one turn,
 * rebuilds the objective text and fails the mission once the owner no longer holds the system.
 * Save data stores the system by index, with -1 standing for none.
 */
using System;
using System.Collections.Generic;

using Microsoft.DirectX;

using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
	class DefendMission : Mission
	{
		PlanetarySystem systemToDefend;
		int turnsLeftToDefend;

		#region Constructor
		public DefendMission(Player owner, QuestGiver questGiver, DefendMissionTemplate template) : base (owner, questGiver, template)
		{
		}
		#endregion

		#region Save/Load
		public override MissionData CreateData()
		{
			DefendMissionData data = new DefendMissionData();
			CreateGeneralData(data);
			// A missing system is written as -1, which InitData maps back to null.
			if(systemToDefend != null)
				data.systemToDefendIndex = systemToDefend.Index;
			else
				data.systemToDefendIndex = -1;

			return data;
		}

		public override void InitData(MissionData data)
		{
			base.InitData(data);
			DefendMissionData specific = (DefendMissionData)data;
			turnCap = (uint)(template as DefendMissionTemplate).TurnsToDefend;
			activationTurn = data.activationTurn;

			// The countdown is restored from TurnsLeft rather than saved separately.
			turnsLeftToDefend = (int)TurnsLeft;

			if(specific.systemToDefendIndex != -1)
				systemToDefend = modInitiate.Stars[specific.systemToDefendIndex];
			else
				systemToDefend = null;
		}
		#endregion

		public override bool InitializeMission()
		{
			DefendMissionTemplate temp = (DefendMissionTemplate)template;
			turnsLeftToDefend = temp.TurnsToDefend;

			systemToDefend = FindSystemToDefend();

			// Returns false so the caller gets no mission when the owner has only its capital.
			if(systemToDefend == null)
				return false;
			
			missionTargets.Add(systemToDefend);

			InitializeContactMessage();
			InitializeMissionObjectives();

			return true;
		}

		public override void Accept()
		{
			base.Accept();

			// The attacker is always the immortal that did not give the mission.
			if(questGiver == QuestGiver.Bythos)
			{
				Immortal enais = modInitiate.EnaisPlayer;
				enais.ForceAttack(systemToDefend);
			}
			else
			{
				Immortal bythos = modInitiate.BythosPlayer;
				bythos.ForceAttack(systemToDefend);
			}
		}

		#region IsApplicable
		public override bool IsApplicable(uint currentMissionLevel)
		{
			if(base.IsApplicable(currentMissionLevel))
			{
				if(FindSystemToDefend() != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares squared distances, which keeps the same order as real distances without a
		/// square root; the strict less-than keeps the first system found on ties.
		/// </summary>
		private PlanetarySystem FindSystemToDefend()
		{
			PlanetarySystem sys = null;
			float distance = 0;
			float bestDistance = float.MaxValue;
			foreach(PlanetarySystem psys in owner.ColonizedSystems.Values)
			{
				if(psys != owner.Capital)
				{
					distance = Vector3.LengthSq(psys.Position - owner.Capital.Position);
					if(distance < bestDistance)
					{
						bestDistance = distance;
						sys = psys;
					}
				}
			}
			return sys;
		}
		#endregion

		public override void Update()
		{
			// The counter is decremented before the objectives are rebuilt, so *TurnNumber shows
			// the remaining count: with TurnsToDefend 3, the first Update displays 2.
			turnsLeftToDefend--;

			InitializeMissionObjectives();
			if(HasFailed())
			{
				FailMission();
				return;
			}

			base.Update();
		}

		private bool HasFailed()
		{
			// Losing the system, looked up by its Index, fails the mission even if turns remain.
			if(!owner.ColonizedSystems.ContainsKey(systemToDefend.Index))
			{
				return true;
			}

			return false;
		}

		public override bool Completed()
		{
			// With TurnsToDefend 3, the third Update brings the counter to 0, and from then on
			// this returns true.
			if(turnsLeftToDefend <= 0)
			{
				return true;
			}

			return false;
		}

		#region Other Stuff
		protected override string SubstituteString(string str)
		{
			string result = "";
			// An unrecognized starred token yields an empty string.
			if(str.StartsWith("*"))  /// special variables
			{
				if(str == "*SystemName")
				{
					result = systemToDefend.Name;
				}
				else if(str == "*TurnNumber")
				{
					result = turnsLeftToDefend.ToString();
				}
			}
			else  /// just a normal string
			{
				result = str;
			}
			return result;
		}

		protected override void InitializeMissionObjectives()
		{
			// The list is replaced on each call, so repeated Updates don't stack objectives.
			objectives = new List<MissionObjectiveDisplay>();

			Dictionary<string, ExcelLoader.SheetSectionLanguage> sections = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);
			ExcelLoader.SheetSectionLanguage section = sections["DefendMission"];

			List<string> contents = ExtractBody(section.LanguageList["0"]);
			string display = "";
			foreach(string str in contents)
			{
				if(str.StartsWith("*"))
				{
					display += SubstituteString(str);
				}
				else
				{
					display += str;
				}
			}
			objectives.Add(new MissionObjectiveDisplay(display, false));
		}
		#endregion
	}
}
