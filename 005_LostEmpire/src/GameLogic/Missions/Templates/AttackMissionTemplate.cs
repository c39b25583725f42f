/*
 * Mission template for attack missions. The shared fields come from MissionTemplate.Load, then the
 * race and target types are read from the Race and Target rows as enum names.
 */
using System;

namespace LostEmpire.GameLogic.Missions.Templates
{
	class AttackMissionTemplate : MissionTemplate
	{
		/// <summary>
		/// Prefix for this template's language sections, for example am_contact.
		/// </summary>
		const string tag = "am";

		public AttackRaceTypes attackRaceType;
		public AttackTargetTypes attackTargetType;

		public static AttackMissionTemplate Load(ExcelLoader.SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
		{
			AttackMissionTemplate m = new AttackMissionTemplate();
			m = (AttackMissionTemplate)MissionTemplate.Load(m, missionSection, missionNo, QuestGiver);

			string raceType = missionSection["Race", "Value" + missionNo];
			// Enum.Parse throws if the cell does not match an AttackRaceTypes name.
			m.attackRaceType = (AttackRaceTypes)(Enum.Parse(typeof(AttackRaceTypes), raceType));

			string targetType = missionSection["Target", "Value" + missionNo];
			m.attackTargetType = (AttackTargetTypes)Enum.Parse(typeof(AttackTargetTypes), targetType);

			return m;
		}

		protected override string Tag()
		{
			return tag;
		}
	}
}
