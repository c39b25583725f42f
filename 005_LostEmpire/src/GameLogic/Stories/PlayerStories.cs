using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.News;
using System.Xml.Serialization;
using LostEmpire.Battleview;

namespace LostEmpire.GameLogic.Stories
{
	/// <summary>
	/// Holds all of a player's story state as plain fields so it can be serialized on its own.
	/// </summary>
	[Serializable()]
	public class PlayerStoriesContainer
	{
		public List<PlayerStory> minorArtifactStories = new List<PlayerStory>();
		public List<PlayerStory> majorArtifactStories = new List<PlayerStory>();
		public List<PlayerStory> immortalsStories = new List<PlayerStory>();
		public List<PlayerStory> raceStories = new List<PlayerStory>();

		public int storyPoints;

		public int playerID;
	}

	/// <summary>
	/// Contains all stories for a player. Is add ID and look up stories by ID`s.
	/// </summary>
	class PlayerStories
	{
		/// <summary>
		/// All state lives in storyContainer; the private properties below are only views onto it.
		/// </summary>
		public PlayerStoriesContainer storyContainer = new PlayerStoriesContainer();

		private int playerID 
		{
			get { return storyContainer.playerID; }
		}
		private int storyPoints 
		{
			get { return storyContainer.storyPoints; }
			set { storyContainer.storyPoints = value; }
		}
		private List<PlayerStory> minorArtifactStories 
		{
			get { return storyContainer.minorArtifactStories; }
		}
		private List<PlayerStory> majorArtifactStories 
		{
			get { return storyContainer.majorArtifactStories; }
		}
		private List<PlayerStory> immortalsStories 
		{
			get { return storyContainer.immortalsStories; }
		}
		private List<PlayerStory> raceStories 
		{
			get { return storyContainer.raceStories; }
		}


		public PlayerStories(int playerID)
		{
			this.storyContainer.playerID = playerID;
		}

		/// <summary>
		/// The available story points of a playe.
		/// </summary>
		/// <returns>The available story points of the player.</returns>
		public int StoryPoints
		{
			get { return storyPoints; }
			private set { storyPoints = value; }
		}


		/// <summary>
		/// Add an achieved story to the player stories. 
		/// Handles raises news events, so that stories can be directly added without using a news category.
		/// </summary>
		/// <param name="playerStory">Information about the story to be added.</param>
		/// <param name="storyManager">The story manager - needs to be given, so that the source class can be found.</param>
		public void addPlayerStory(PlayerStory playerStory, StoryManager storyManager)
		{
			// Null if the ID is unknown for this type; handleStoryAward and raiseNewsEvent then
			// throw.
			Story story = storyManager.getStory(playerStory.storyID, playerStory.type, modInitiate.players[playerID].Race);
			//Add story on category level
			switch (playerStory.type)
			{
				case storyTypes.immortals:
					immortalsStories.Add(playerStory);
					break;
				case storyTypes.race:
					raceStories.Add(playerStory);
					break;
				case storyTypes.majorArtifacts:
					majorArtifactStories.Add(playerStory);
					break;
				case storyTypes.minorArtifacst:
					minorArtifactStories.Add(playerStory);
					break;
			}

			raiseNewsEvent(playerStory, story, playerStory.systemID);

			handleStoryAward(story);
			handeAwardStories(storyManager, playerStory.systemID);
		}


		/// <summary>
		/// Adss story pointsn and scientific points from a story, to the player.
		/// </summary>
		/// <param name="story">Story unlocked.</param>
		private void handleStoryAward(Story story)
		{
			//Add story points
			StoryPoints += story.storyPoints;

			//Add science
			modInitiate.players[playerID].ScienceTurnBonus += (int)(story.researchPoints*modInitiate.players[playerID].Government.GovernmentModifier(GovernmentModifiers.ArcheologyModifier));
		}

		/// <summary>
		/// Handles adding race stories according to accumulated story points. Stories are unlocked when the story points roll over
		/// the given unlock level of the stories.
		/// </summary>
		/// <param name="storyManager">The storymanager responsible for retrieving the race stories.</param>
		/// <param name="triggerSystemID">The id of the system, that triggered the race story to unlock.</param>
		private void handeAwardStories(StoryManager storyManager, int triggerSystemID)
		{
			// Throws KeyNotFoundException if the sheet had no race stories for the player's race.
			Dictionary<int, Story> raceStories = storyManager.getStories(storyTypes.race, modInitiate.players[playerID].Race);

			bool found = false;
			// Every race story the player lacks whose unlockLevel is reached is awarded in the
			// same call, so several can unlock together. Stories with no UnlockLevel keep
			// int.MaxValue.
			foreach (Story story in raceStories.Values)
			{
				foreach (PlayerStory playerStory in this.raceStories)
				{
					// Assignment inside the condition: found ends up true only if a match broke
					// the loop, and is reset for each story.
					if (found = story.storyID == playerStory.storyID)
					{
						break;
					}
				}
				if (!found && StoryPoints >= story.unlockLevel)
				{
					PlayerStory awardStory = new PlayerStory();
					awardStory.storyID = story.storyID;
					awardStory.systemID = triggerSystemID;
					awardStory.type = storyTypes.race;
					this.raceStories.Add(awardStory);
					raiseNewsEvent(awardStory, story, awardStory.systemID);
					// Awarded race stories grant their award but not their story or research
					// points.
					giveAward(story.storyAward);
				}
			}
		}

		/// <summary>
		/// Only technology and leader awards have an effect; fleet and none do nothing.
		/// </summary>
		private void giveAward(Story.storyAwards award)
		{
			switch (award)
			{
				case Story.storyAwards.technology:
					Player player = modInitiate.players[playerID];
					foreach (RaceSpecial special in player.RaceDescription.RaceBonuses)
					{
						if (special != null)
						{
							switch (special.Special)
							{
								case RaceSpecials.DroneMasters:
								case RaceSpecials.Cloaking:
								case RaceSpecials.SingularityDrives:
								case RaceSpecials.OneWithComputers:
								case RaceSpecials.PlaugeBearers:
								case RaceSpecials.LivingShips:
									// Data1 of these race specials is the index of the science to
									// unlock.
									player.AllSciences[(int)special.Data1].Locked = false;
									int playerIndex = player.Index;
									int newsIndex = (int)NewsType.NewScienceAvailable;
									NewsVariable[] par = new NewsVariable[] {
										new NewsVariable(NewsData.SciName, player.AllSciences[(int)special.Data1].Data.Name),
										new NewsVariable(NewsData.SciArea, LanguageData.getScienceAreaName(player.AllSciences[(int)special.Data1].Data.ScienceArea, GameData.Language))
									};
									modNews.AddNews(playerIndex, (NewsType)newsIndex, par);
									break;
							}
						}
					}
					break;
				case Story.storyAwards.leader:
					Leader leader = Leader.CreateLeader(playerID, false);
					// Each affinity is a random value in [1.5, 2.0), rounded to two decimals.
					leader.setAffinity(Sci_Leaders.Connections, (float)Math.Round(modInitiate.Random.NextDouble() * .5f + 1.5f, 2));
					leader.setAffinity(Sci_Leaders.Cunning, (float)Math.Round(modInitiate.Random.NextDouble() * .5f + 1.5f, 2));
					leader.setAffinity(Sci_Leaders.Ingenuity, (float)Math.Round(modInitiate.Random.NextDouble() * .5f + 1.5f, 2));
					leader.setAffinity(Sci_Leaders.Organization, (float)Math.Round(modInitiate.Random.NextDouble() * .5f + 1.5f, 2));
					leader.setAffinity(Sci_Leaders.Personality, (float)Math.Round(modInitiate.Random.NextDouble() * .5f + 1.5f, 2));
					break;
				case Story.storyAwards.fleet:
					break;
			}
		}

		/// <summary>
		/// Raises a news event for a new archeological find.
		/// </summary>
		/// <param name="story">The story found.</param>
		/// <param name="starID">The id of the star where the story was found.</param>
		private void raiseNewsEvent(PlayerStory playerStory, Story story, int starID)
		{
			// starID must be a valid star index, even for race stories, which do not show it.
			NewsVariable systemName = new NewsVariable(NewsData.SystemName, modInitiate.Stars[starID].Name);
			NewsVariable storyPoints = new NewsVariable(NewsData.StoryPoints, story.storyPoints.ToString());
			NewsVariable researchPoints = new NewsVariable(NewsData.SciencePoints, story.researchPoints.ToString());

			switch (story.storyType)
			{
				case storyTypes.race:
					// Race stories only report that one was found, with an empty system name and
					// no map position.
					modNews.AddNews(playerID, NewsType.RaceStory, new NewsVariable(NewsData.SystemName, ""));
					break;
				case storyTypes.majorArtifacts:
					systemName = new NewsVariable(NewsData.SystemName, modInitiate.Stars[starID].Name);
					modNews.AddNews(playerID, NewsType.BigArchelogicalSite, modInitiate.Stars[starID].X, modInitiate.Stars[starID].Y, new NewsVariable[] { systemName, storyPoints, researchPoints });
					break;
				case storyTypes.minorArtifacst:
					systemName = new NewsVariable(NewsData.SystemName, modInitiate.Stars[starID].Name);
					modNews.AddNews(playerID, NewsType.ArchelogicalSite, modInitiate.Stars[starID].X, modInitiate.Stars[starID].Y, new NewsVariable[] { systemName, storyPoints, researchPoints });
					break;
			}
		}

		/// <summary>
		/// Retrieves a list of story IDs.
		/// </summary>
		/// <param name="type">The type of story ids to be retrieved.</param>
		/// <returns>A list of story IDs of the given type.</returns>
		public List<PlayerStory> getStoryIDs(storyTypes type)
		{
			switch (type)
			{
				case storyTypes.immortals:
					return immortalsStories;
				case storyTypes.race:
					return raceStories;
				case storyTypes.majorArtifacts:
					return majorArtifactStories;
				case storyTypes.minorArtifacst:
					return minorArtifactStories;
			}
			return null;
		}
	}
}
