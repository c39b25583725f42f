/*
 * A mission in which the owner hands resources to a minor race picked at random. InitializeMission
 * builds one Donation per template entry, picks the race name and fills in the objective text.
 * CanPerformDonation checks the owner's stocks against every donation; PerformDonation then
 * subtracts them and sets hasDonated, which Completed reports. CreateData and InitData copy
 * hasDonated, the donations and the race name to and from ResourceDonationMissionData.
 */
using System;
using System.Collections.Generic;

using ExcelLoader;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.LoadSave;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.SerializationHelpers;

namespace LostEmpire.GameLogic.Missions
{
	class ResourceDonationMission : DonationMission
	{
		#region Fields

		/// <summary>
		/// Name of the randomly chosen minor race; it replaces the "*PlayerName" token in the
		/// objective text.
		/// </summary>
		private string storyRaceName = "";
		/// <summary>
		/// Set by PerformDonation; blocks any further donation and makes Completed return true.
		/// </summary>
		private bool hasDonated;
		private List<Donation> donations;
		#endregion

		#region Construction
		public ResourceDonationMission(Player owner, QuestGiver questGiver, ResourceDonationMissionTemplate template)
			: base(owner,questGiver,template)
		{
		}
		#endregion

		#region Methods

		public override LostEmpire.LoadSave.DataElements.MissionData CreateData()
		{
			ResourceDonationMissionData data = new ResourceDonationMissionData();

			this.CreateGeneralData(data);

			data.hasDonated = this.hasDonated;
			// A mission that was never initialised has no list yet, so an empty list is saved.
			if (this.donations != null)
				data.donations = new SerializableList<Donation>(this.donations);
			else data.donations = new SerializableList<Donation>();
			data.storyRaceName = this.storyRaceName;
			
			return data;
		}
		public override void InitData(MissionData data)
		{
			base.InitData(data);
			ResourceDonationMissionData rdMissionData = (ResourceDonationMissionData)data;

			this.hasDonated = rdMissionData.hasDonated;
			this.donations = rdMissionData.donations;

			this.storyRaceName = rdMissionData.storyRaceName;

		}

		public override bool InitializeMission()
		{
			ResourceDonationMissionTemplate template = (ResourceDonationMissionTemplate)this.template;

			// Random index from 0 to Count-1; the loop walks the dictionary values to that
			// position, e.g. with 4 races and a roll of 2 the third value is used.
			int selectedStory = modInitiate.Random.Next(0, modInitiate.MinorRaces.Values.Count);
			int foo = 0;
			MinorRace minorRace = null;
			foreach (MinorRace mr in modInitiate.MinorRaces.Values)
			{
				if (foo == selectedStory)
				{
					minorRace = mr;
				}
				foo++;
			}
			this.storyRaceName = minorRace.Name;

			// One Donation per template entry, in template order; donations[0] supplies the
			// numbers in the objective text.
			this.donations = new List<Donation>();
			foreach (DonationTemplate dt in template.DonationTemplates)
			{
				this.donations.Add(new Donation(dt));
			}

			this.hasDonated = false;

			// The objective text needs donations and storyRaceName, so this runs last.
			this.InitializeMissionObjectives();
			this.InitializeContactMessage();

			return true;
		}

		protected override void InitializeMissionObjectives()
		{
			this.objectives = new List<MissionObjectiveDisplay>();

			Dictionary<string, SheetSectionLanguage> values = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);

			SheetSectionLanguage section = values["ResourceDonationMission"];

			List<string> tmp = this.ExtractBody(section.LanguageList["0"]);
			Donation don = this.donations[0];

			string text = "";

			// Parts starting with "*" are tokens replaced through SubstituteString; other parts
			// are copied unchanged.
			foreach (string str in tmp)
			{
				if (str.StartsWith("*"))
					text += this.SubstituteString(str);
				else
					text += str;
			}
			this.objectives.Add(new MissionObjectiveDisplay( text,true));
		}

		override protected string SubstituteString(string str)
		{
			string text ="";
			Dictionary<string, SheetSectionLanguage> values = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);

			Donation don = this.donations[0];

			// Unknown tokens give an empty string; amount and type always come from the first
			// donation.
			if (str == "*Amount")
				text = don.Amount.ToString();
			if (str == "*ResourceType")
			{
				// Any type other than credits or food is shown with the mineral name.
				if (don.Type == ResourceDonationTypes.Credits)
					text = values["ResourceNames"].LanguageList["Credits"];
				else if (don.Type == ResourceDonationTypes.Food)
					text = values["ResourceNames"].LanguageList["Food"];
				else
					text = values["ResourceNames"].LanguageList["Mineral"];
			}
			if (str == "*PlayerName")
				text = this.storyRaceName;
			return text;
		}

		override public bool IsApplicable(uint currentMissionLevel)
		{
			return base.IsApplicable(currentMissionLevel);
		}
		override public bool Completed()
		{
			if (this.hasDonated)
			{
				return true;
			}
			return false;
		}
		override public void PerformDonation()
		{
			// i pairs each donation with the objective at the same position; the bound check skips
			// donations past the single objective InitializeMissionObjectives creates.
			int i = 0;
			foreach (Donation don in this.donations)
			{
				switch (don.Type)
				{
					//Subtract donations from players
					case ResourceDonationTypes.Credits:
						// No stock check happens here; CanPerformDonation makes it.
						this.owner.CreditsStock -= (int)don.Amount;
						break;
					case ResourceDonationTypes.Food:
						this.owner.FoodStock -= (int)don.Amount;
						break;
					case ResourceDonationTypes.Mineral:
						this.owner.MineralStock -= (int)don.Amount;
						break;
				}
				//Set objective to completed
				if (i < this.objectives.Count)
					this.objectives[i].completed = true;

				i++;
			}
			this.hasDonated = true;
		}
		override public bool CanPerformDonation()
		{
			bool result = true;

			if (this.hasDonated)
			{
				return false;
			}

			// Every donation is checked and one short stock makes the result false, e.g. 300
			// credits in stock against a 500 credit donation.
			foreach (Donation don in this.donations)
			{
				switch (don.Type)
				{
					case ResourceDonationTypes.Credits:
						if (this.owner.CreditsStock < don.Amount)
							result = false;
						break;
					case ResourceDonationTypes.Food:
						if (this.owner.FoodStock < don.Amount)
							result = false;
						break;
					case ResourceDonationTypes.Mineral:
						if (this.owner.MineralStock < don.Amount)
							result = false;
						break;
				}
			}
			return result;
		}
		#endregion
	}
}
