using System.Collections.Generic;
using ExcelLoader;

namespace LostEmpire.GameLogic.Stories
{
	/// <summary>
	/// Class to administrate the story definitions and look them up.
	/// </summary>
	class StoryManager
	{
		/// <summary>
		/// Loader class to load the static story definitions.
		/// </summary>
		StoryLoader loader;

		/// <summary>
		/// Initialization routine - needs to load the story definitions first.
		/// </summary>
		/// <param name="storySheet">An excelsheet containing story information. Used to load story definitions to this StoryManager.</param>
		public StoryManager(Sheet storySheet)
		{
			loader = new StoryLoader();
			loader.loadStories(storySheet);
		}

		/// <summary>
		/// Retrieves a list of stories of a given type.
		/// </summary>
		/// <param name="type">The story type.</param>
		/// <param name="race">The race of the player.</param>
		/// <returns>A list of stories.</returns>
		public Dictionary<int, Story> getStories(storyTypes type, Race race)
		{
			switch (type)
			{
				case storyTypes.immortals:
					return loader.immortalsStories;
				case storyTypes.race:
					return loader.raceStories[race];
				case storyTypes.majorArtifacts:
					return loader.majorArtifactStories;
				case storyTypes.minorArtifacst:
					return loader.minorArtifactStories;
			}
			return null;
		}

		/// <summary>
		/// Retrieves a single story.
		/// </summary>
		/// <param name="id">The id of the story to be retrieved.</param>
		/// <param name="type">The type of the story.</param>
		/// <param name="race">The race of the player.</param>
		/// <returns>The story with the given id, or null if it was not found.</returns>
		public Story getStory(int id, storyTypes type, Race race)
		{
			switch (type)
			{
				case storyTypes.immortals:
					if (loader.immortalsStories.ContainsKey(id))
					{
						return loader.immortalsStories[id];
					}
					break;
				case storyTypes.race:
					if (loader.raceStories[race].ContainsKey(id))
					{
						return loader.raceStories[race][id];
					}
					break;
				case storyTypes.majorArtifacts:
					if (loader.majorArtifactStories.ContainsKey(id))
					{
						return loader.majorArtifactStories[id];
					}
					break;
				case storyTypes.minorArtifacst:
					if (loader.minorArtifactStories.ContainsKey(id))
					{
						return loader.minorArtifactStories[id];
					}
					break;
			}
			return null;
		}
	}
}
