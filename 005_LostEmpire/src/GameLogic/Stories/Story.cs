using System;

namespace LostEmpire.GameLogic.Stories
{
	/// <summary>
	/// Story class storing story specific information from the excel sheets.
	/// </summary>
	class Story
	{
		/// <summary>
		/// Type of the graphics component of the story.
		/// </summary>
		public enum GraphicsType
		{
			video = 0,
			picture = 1
		}

		/// <summary>
		/// The type of award a story gives.
		/// </summary>
		public enum storyAwards
		{
			none = -1,
			technology = 0,
			fleet = 1,
			leader = 2,
		}

		/// <summary>
		/// Id of the story.
		/// </summary>
		public int storyID;

		/// <summary>
		/// Title of the story.
		/// </summary>
		public string title;

		/// <summary>
		/// Text description to be given, when a story was recovered.
		/// </summary>
		public string description;

		/// <summary>
		/// Story points rewarded for finding a story.
		/// </summary>
		public int storyPoints;

		/// <summary>
		/// Research points rewarded for recovering the story.
		/// </summary>
		public int researchPoints;

		/// <summary>
		/// The type of story rewarded (race, major, minor or immortal).
		/// </summary>
		public storyTypes storyType;

		/// <summary>
		/// When the story is to be unlocked, according to the number of story points rewarded. 
		/// </summary>
		public int unlockLevel = int.MaxValue;

		/// <summary>
		/// Story award for the story itself rewarded for finding it.
		/// </summary>
		public storyAwards storyAward = storyAwards.none;
	}
}
