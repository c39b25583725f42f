/*
 * Common data for mission templates, read from the column 'Value' + missionNo of a sheet section.
 * Load fills a subclass instance that the caller created. It then loads the four texts from the
 * quest giver's language sheet, using the subclass's Tag as the section prefix.
 */
using System.Collections.Generic;

namespace LostEmpire.GameLogic.Missions.Templates
{
	internal abstract class MissionTemplate
	{
		public uint MissionLevel;
		public uint RewardLevel;

		public bool HasTurnCap;
		public uint TurnCap;

		public QuestGiver QuestGiver;

		public string ShortDescription;
		public string ContactMessage;
		public string RewardMessage;
		public string FailureMessage;

		protected abstract string Tag();

		public static MissionTemplate Load(MissionTemplate template, ExcelLoader.SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
		{
			template.MissionLevel = uint.Parse(missionSection["MissionLevel", "Value" + missionNo]);
			template.RewardLevel = uint.Parse(missionSection["RewardLevel", "Value" + missionNo]);
			
			// A cap of 0 or less means the mission has no turn limit.
			int turns = int.Parse(missionSection["TurnCap", "Value" + missionNo]);
			if (turns > 0)
			{
				template.TurnCap = (uint)turns;
				template.HasTurnCap = true;
			}
			else
			{
				template.TurnCap = 0;
				template.HasTurnCap = false;
			}

			// Must be set before InitializeMissionDescription, which builds the sheet name from
			// QuestGiver.
			template.QuestGiver = QuestGiver;
			template.InitializeMissionDescription(missionNo);
			return template;
		}

		protected void InitializeMissionDescription(int missionNo)
		{
			// Loads every section of the sheet 'LANG_' + QuestGiver + 'Missions' in the current
			// language. For tag am and mission 3, the contact text comes from section am_contact,
			// key Value3.
			Dictionary<string, ExcelLoader.SheetSectionLanguage> missionDescriptions = 
				ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_" + QuestGiver + "Missions"], GameData.Language);
			Tag();
			ExcelLoader.SheetSectionLanguage ll = missionDescriptions[Tag() + "_shortdescription"];
			ShortDescription = ll.LanguageList["Value" + missionNo];

			ll = missionDescriptions[Tag() + "_contact"];
			ContactMessage = ll.LanguageList["Value" + missionNo];

			ll = missionDescriptions[Tag() + "_failure"];
			FailureMessage = ll.LanguageList["Value" + missionNo];

			ll = missionDescriptions[Tag() + "_reward"];
			RewardMessage = ll.LanguageList["Value" + missionNo];
		}
	}
}
