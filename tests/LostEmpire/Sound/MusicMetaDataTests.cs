/*
 * Loads the game's music metadata XML files from the test output folder and checks the settings
 * read from them, which blocks may start beside the attributes already playing, and how quarantine
 * excludes a block. The Playing helper builds the set of attributes for what is playing, and the
 * GetLegalMusicBlocks checks build on it. The last two tests start the XNA audio stack: one builds
 * an audio engine and sound bank from files written to a temporary folder, the other drives a
 * MusicManager through a sequence of music type changes. The last test saves the global audio
 * setting first and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LostEmpire;
using LostEmpire.Sound;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Tests.LostEmpire.Sound
{
    /// <summary>
    /// The music metadata the MusicManager reads at start (the files shipped with the game, copied
    /// beside the tests) and asks for the blocks that may start while others play.
    /// </summary>
    public class MusicMetaDataTests
    {
        /// <summary>
        /// Builds the path Content/Audio/Ingame/name under the test binaries' folder, where the
        /// shipped files are copied.
        /// </summary>
        static string Shipped(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content", "Audio", "Ingame", name);
        }

        /// <summary>
        /// Called with no arguments it returns an empty set, meaning nothing is playing, so no
        /// block is held back by a shared attribute.
        /// </summary>
        static MusicBlockAttributeSet Playing(params MusicBlockAttribute[] attributes)
        {
            MusicBlockAttributeSet set = new MusicBlockAttributeSet();
            set.MusicBlockAttributes.AddRange(attributes);
            return set;
        }

        [Fact]
        public void StarMapMusicOffersOnlyBlocksThatShareNoAttributeWithWhatPlays()
        {
            MusicMetaData meta = MusicMetaData.LoadFromXML(Shipped("starmap_music_metadata.xml"));

            Assert.Equal(3, meta.MaxSimultaneousMusicBlocks);
            Assert.Equal(60, meta.AverageTimeBetweenSpawnAttempts);
            // With nothing playing, seven star map blocks are legal; the four checked below are
            // the ones still legal while a bass block plays.
            Assert.Equal(7, meta.GetLegalMusicBlocks(Playing()).Count);
            // A bass block is playing: the other bass blocks and the rhythm block with a bass line wait.
            Assert.Equal(new[] { "Starmap_LowerMidtone1", "Starmap_LowerMidtone2", "Starmap_UpperMidtone1", "Starmap_Treble1" },
                meta.GetLegalMusicBlocks(Playing(MusicBlockAttribute.Bass)).Select(b => b.CueName));
        }

        [Fact]
        public void ABlockThatHasJustStoppedRestsForItsQuarantineTime()
        {
            MusicMetaData meta = MusicMetaData.LoadFromXML(Shipped("battleview_music_metadata.xml"));
            MusicBlock drums = meta.MusicBlocks.Single(b => b.CueName == "Battle_Drums1");
            Assert.Equal(90f, drums.QuarantineTime);

            // Quarantine starts the block's 90-second rest, so it drops out of the legal list
            // until that time has passed.
            drums.Quarantine();

            Assert.DoesNotContain(drums, meta.GetLegalMusicBlocks(Playing()));
            Assert.Equal(3, meta.GetLegalMusicBlocks(Playing()).Count);
        }

        [Fact]
        public void BattleViewBlocksPlayFromTheBankTheStarMapMetadataWasInitializedWith()
        {
            // The MusicManager initializes only the star-map metadata.
            string folder = Path.Combine(Path.GetTempPath(), "MusicMetaDataTests");
            Directory.CreateDirectory(folder);
            // Writes empty engine and bank files into the temporary folder, which the XNA
            // constructors below then open.
            File.WriteAllBytes(Path.Combine(folder, "LostEmpire.xgs"), new byte[0]);
            File.WriteAllBytes(Path.Combine(folder, "Music.xsb"), new byte[0]);
            AudioEngine engine = new AudioEngine(Path.Combine(folder, "LostEmpire.xgs"));
            MusicMetaData starMap = MusicMetaData.LoadFromXML(Shipped("starmap_music_metadata.xml"));
            MusicMetaData battleView = MusicMetaData.LoadFromXML(Shipped("battleview_music_metadata.xml"));

            starMap.Initialize(new SoundBank(engine, Path.Combine(folder, "Music.xsb")));
            MusicBlock block = battleView.GetLegalMusicBlocks(Playing())[0];
            // The battle view metadata is never initialized, so a block that plays from it can
            // only be using the bank given to the star map metadata.
            block.Play(0);

            Assert.False(block.IsStopped());
        }

        [Fact]
        public void MusicSwitchedOnOnTheStarMapAfterABattleWithMusicOffPlaysStarMapBlocks()
        {
            // The sound system as Program.Main starts it, in the folder of the game's data.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            GameData.gameEventsManager = GameEventsManager.Instance;
            // The sound manager is static and lasts across tests, so it is initialized only on the
            // first run.
            if (SoundSystem.SoundManager == null)
                SoundSystem.init();
            // Saves the global audio setting so the finally block can put it back for other tests.
            SoundSetting before = GameSettings.AudioSetting;
            GameSettings.AudioSetting = SoundSetting.Default;
            GameSettings.AudioSetting.MusicOn = false;
            try
            {
                MusicManager music = new MusicManager(SoundSystem.SoundManager);
                // The title, a battle and back to the star map with music off, then music switched on.
                foreach (MusicType type in new[] { MusicType.mainTitle, MusicType.battleView, MusicType.starmap })
                {
                    music.ScheduleMusicTypeChange(type);
                    // Each scheduled change takes effect on the next Update, so every type is
                    // applied before the next one is scheduled.
                    music.Update();
                }
                GameSettings.AudioSetting.MusicOn = true;
                // The test expects star map blocks even though mainTitle is passed here, since
                // star map was the last type switched to.
                music.ScheduleEnableMusic(MusicType.mainTitle);
                music.Update();

                // Reads the manager's private list of playing blocks through reflection.
                List<MusicBlock> playing = Tests.LostEmpire.GamePlay.RunningGame.Field<List<MusicBlock>>(music, "currentlyPlayingBlocks");
                Assert.NotEmpty(playing);
                Assert.All(playing, block => Assert.StartsWith("Starmap_", block.CueName));
            }
            finally
            {
                GameSettings.AudioSetting = before;
            }
        }
    }
}
