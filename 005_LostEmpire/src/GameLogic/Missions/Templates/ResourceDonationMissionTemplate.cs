/*
 * Reads a resource donation mission from a spreadsheet section: after the shared MissionTemplate
 * fields, RandomAdd and one amount per ResourceDonationTypes value come from column "Value" plus
 * the mission number, and each amount above zero becomes a DonationTemplate.
 */
using System;
using System.Collections.Generic;

using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Templates
{
	class ResourceDonationMissionTemplate : MissionTemplate
	{
		#region Fields
		private new const string tag = "rdm";
		public uint RandomAdd;
		public List<DonationTemplate> DonationTemplates;
		#endregion

		#region Load
		public static new ResourceDonationMissionTemplate Load(SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
		{
			ResourceDonationMissionTemplate returnMission = new ResourceDonationMissionTemplate();
			returnMission = (ResourceDonationMissionTemplate)MissionTemplate.Load(returnMission, missionSection, missionNo,QuestGiver);
				
			returnMission.DonationTemplates = new List<DonationTemplate>();
			returnMission.RandomAdd = uint.Parse(missionSection["RandomAdd",
			"Value" + missionNo]);

			uint tmp;
			foreach (ResourceDonationTypes type in Enum.GetValues(typeof(ResourceDonationTypes)))
			{
				// Rows are named after the enum values, so for mission 3 the Credits amount comes
				// from row Credits, column Value3; uint.Parse throws on an empty or negative cell.
				tmp = uint.Parse(missionSection[type.ToString(), 
				"Value" + missionNo]);
				if (tmp > 0)
					returnMission.DonationTemplates.Add(new DonationTemplate(type, tmp, returnMission.RandomAdd));
			}
			return returnMission;
		}
		#endregion

		#region Methods

		override protected string Tag()
		{
			return tag;
		}
		#endregion
	}
}
