using System;

using LostEmpire.Sound;

namespace LostEmpire
{
	/// <summary>
	/// Singleton class holding the SoundManager instance
	/// </summary>
	static class SoundSystem
	{
		public static SoundManager SoundManager;
		public static MusicManager MusicManager;

		/// <summary>
		/// Initialises SoundManager class. Singleton pattern guaranties single instance.
		/// </summary>
		public static void init()
		{
			if (SoundManager == null)
			{
				SoundManager = new SoundManager();
				MusicManager = SoundManager.MusicManager;
			}
			else
				throw new Exception("SoundManager already started");
		}
		public static void updateTime(Pollux.MDXEngine.GameTime gameTime)
		{
			MusicManager.Time = gameTime.TotalTime;
		}

	}
}
