/*
 * Holds the text of one mission objective for display, whether it is met, and whether it is a
 * donation objective; new ones start not completed.
 */
namespace LostEmpire.GameLogic.Missions
{
	public class MissionObjectiveDisplay
	{
		public string description;
		public bool completed;
		public bool isDonationObjective;

		public MissionObjectiveDisplay()
		{
		}

		public MissionObjectiveDisplay(string description, bool isDonationObjective)
		{
			this.description = description;
			completed = false;
			this.isDonationObjective = isDonationObjective;
		}
	}
}
