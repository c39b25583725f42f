using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ExcelLoader;

namespace LostEmpire.GameLogic.Stories
{
	/// <summary>
	/// Loader class to load story definitions for a given game language into static game data.
	/// </summary>
	class StoryLoader
	{
		/// <summary>
		/// List of minor artifact stories.
		/// </summary>
		[XmlIgnore()]
		public Dictionary<int, Story> minorArtifactStories;
		/// <summary>
		/// List of major artifact stories.
		/// </summary>
		[XmlIgnore()]
		public Dictionary<int, Story> majorArtifactStories;
		/// <summary>
		/// List of immortal stories.
		/// </summary>
		[XmlIgnore()]
		public Dictionary<int, Story> immortalsStories;
		/// <summary>
		/// List of race stories.
		/// </summary>
		[XmlIgnore()]
		public Dictionary<Race, Dictionary<int, Story>> raceStories;

		/// <summary>
		/// Initializes the lists of stories.
		/// </summary>
		public StoryLoader()
		{
			minorArtifactStories = new Dictionary<int, Story>();
			majorArtifactStories = new Dictionary<int, Story>();
			immortalsStories = new Dictionary<int, Story>();
			raceStories = new Dictionary<Race, Dictionary<int, Story>>();
		}

		/// <summary>
		/// Load the story definitions from an ExcelSheet into the game.
		/// </summary>
		/// <param name="storySheet">The excelsheet containing the story information.</param>
		public void loadStories(Sheet storySheet)
		{
			loadStories(storySheet.Sections["ArtifactStoryMinor"], minorArtifactStories, storyTypes.minorArtifacst);
			// Section names must match the sheet exactly, spelling included.
			loadStories(storySheet.Sections["AtifactStoryMajor"], majorArtifactStories, storyTypes.majorArtifacts);
			loadRaceStories(storySheet.Sections["RaceStory"], raceStories, storyTypes.race);
		}

		/// <summary>
		/// Load story information of a certain type into a dictionary.
		/// </summary>
		/// <param name="section">The section loaded from the excel.</param>
		/// <param name="stories">The dictinary to load the story information into.</param>
		/// <param name="type">The type of stories to be loaded.</param>
		private void loadStories(SheetSection section, Dictionary<int, Story> stories, storyTypes type)
		{
			foreach (String name in section.RowNames)
			{
				Story story = loadStory(section, name, type);
				// A duplicate storyID in one section makes Add throw and stops loading.
				stories.Add(story.storyID, story);
			}
		}

		/// <summary>
		/// Loads race stories of a certain race into a given dictionary.
		/// </summary>
		/// <param name="section">The section loaded from the excel.</param>
		/// <param name="stories">The dictinary to load the story information into.</param>
		/// <param name="type">The type of stories to be loaded (will always be "race").</param>
		private void loadRaceStories(SheetSection section, Dictionary<Race, Dictionary<int, Story>> stories, storyTypes type)
		{
			foreach (String name in section.RowNames)
			{
				Story story = loadStory(section, name, type);
				Race race = (Race)Enum.Parse(typeof(Race), section["Race", name]);
				if (!stories.ContainsKey(race))
				{
					stories.Add(race, new Dictionary<int, Story>());
				}
				// IDs need only be unique within a race.
				stories[race].Add(story.storyID, story);
			}
		}

		/// <summary>
		/// Loads a  single story from an excelsheet.
		/// </summary>
		/// <param name="section">The section loaded from the excel.</param>
		/// <param name="rowName">The name of the row, the story to be loaded is in.</param>
		/// <param name="type">The type of stories to be loaded.</param>
		/// <returns>The story definitions for the given story as a story object.</returns>
		private Story loadStory(SheetSection section, string rowName, storyTypes type)
		{
			Story story = new Story();
			story.storyID = int.Parse(section["storyID", rowName]);
			story.title = section["Caption", rowName];
			story.description = section["Description", rowName];
			story.storyType = type;

			//minimum and maximum are used to add a random number on any story award
			int minimum;
			int maximum;

			//Loading story awards
			if (section.ColumnNames.Contains("StoryPointsMinimum") && section.ColumnNames.Contains("StoryPointsMaximum"))
			{
				minimum = int.Parse(section["StoryPointsMinimum", rowName]);
				maximum = int.Parse(section["StoryPointsMaximum", rowName]);
                // Rolled once at load, not per find: a value in [minimum, maximum), so 5 and 10
                // give 5 to 9. A maximum below the minimum makes Next throw; equal values give the
                // minimum.
                story.storyPoints = modInitiate.Random.Next(maximum - minimum) + minimum;
			}
			if (section.ColumnNames.Contains("UnlockLevel"))
			{
				story.unlockLevel = int.Parse(section["UnlockLevel", rowName]);
			}
			if (section.ColumnNames.Contains("ResearchPointsMinimum") && section.ColumnNames.Contains("ResearchPointsMaximum"))
			{
				minimum = int.Parse(section["ResearchPointsMinimum", rowName]);
				maximum = int.Parse(section["ResearchPointsMaximum", rowName]);
                // Same rule as story points: maximum is exclusive.
                story.researchPoints = modInitiate.Random.Next(maximum - minimum) + minimum;
			}
			if (section.ColumnNames.Contains("Award"))
			{
				// The Award text must name a storyAwards member.
				story.storyAward = (Story.storyAwards)Enum.Parse(typeof(Story.storyAwards), section["Award", rowName]);
			}

			return story;
		}
	}
}
