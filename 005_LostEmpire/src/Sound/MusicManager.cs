namespace LostEmpire.Sound {
    using System;
    using System.Collections.Generic;

    using Microsoft.Xna.Framework.Audio;

    /// <summary>
    /// An instruction for the MusicManager to change music.
    /// </summary>
    public class MusicCommand {
        /// <summary>
        /// A type of command to be executed by the MusicManager.
        /// </summary>
        public enum Type {
            /// <summary>
            /// Enable and Disable switch playback of a music type on or off without changing which
            /// type is current.
            /// </summary>
            Enable,
            Disable,
            /// <summary>
            /// TypeChange fades out the current music and starts the given type.
            /// </summary>
            TypeChange,
        } // CommandType

        public MusicCommand.Type CommandType;

        public MusicType MusicType;

        public MusicCommand(MusicCommand.Type commandtype, MusicType musicType) {
            this.CommandType = commandtype;
            this.MusicType = musicType;
        } // ctor    
    } // MusicCommand

    /// <summary>
    /// Loads, stores and provides all needed music data for Theme-songs as well as ingame-music
    /// Provides control for changing music at any time
    /// </summary>
    public class MusicManager {
        #region Fields
        private SoundManager soundManager;

        private MusicMetaData starMapMusicMetaData;
        private MusicMetaData battleViewMusicMetaData;

        private MusicMetaData currentMusicMetadata;
        private List<MusicBlock> currentlyPlayingBlocks;

        // The MusicType that is currently played back, which is a
        // reflection of the MusicManager's state.
        private MusicType currentMusicType;

        // This stack keeps track of music state. It should always contain
        // at least one element. The top element should be the MusicType
        // that is currently played.
        private Stack<MusicType> musicStateStack;


        /// Fields for store MusicData
        private List<MusicBlock> compatibleBlocks;


        /// Constant attributes that are independent of any music block's state:
        ///
        /// This is used to keep track of restrictions that do not depend on music
        /// blocks being played, such as the MusicBlockAttribute specific to a race.
        private MusicBlockAttributeSet constantAttributes;

        private Cue singleCue;
        private SoundBank soundBank;
        private WaveBank waveBank;

        private Random random;
        public float Time = 0;
        private AudioCategory themeMusicCategory;
        private AudioCategory battleViewMusicCategory;
        private AudioCategory starMapMusicCategory;

        private bool musicEnabled;
        private bool battleViewAmbientEnabled;

        #endregion

        /// <summary>
        /// Creates a new MusicManager and initializes all this class internal instances 
        /// </summary>
        /// <param name="soundManager">SoundManager that the MusicManager will use for playback</param>
        public MusicManager(SoundManager soundManager) {
            this.soundManager = soundManager;
            currentlyPlayingBlocks = new List<MusicBlock>();
            // Both metadata files are read once here. Only the star-map metadata is initialized
            // against the sound bank.
            starMapMusicMetaData = MusicMetaData.LoadFromXML("Content\\Audio\\Ingame\\starmap_music_metadata.xml");
            battleViewMusicMetaData = MusicMetaData.LoadFromXML("Content\\Audio\\Ingame\\battleview_music_metadata.xml");
            waveBank = new WaveBank(soundManager.AudioEngine, @"Content\XACT\Win\IngameMusic.xwb", 0, 4);
            soundBank = new SoundBank(soundManager.AudioEngine, @"Content\XACT\Win\Music.xsb");
            themeMusicCategory = soundManager.AudioEngine.GetCategory("Music_Theme");
            battleViewMusicCategory = soundManager.AudioEngine.GetCategory("Music_BattleView");
            starMapMusicCategory = soundManager.AudioEngine.GetCategory("Music_StarMap");


            starMapMusicMetaData.Initialize(soundBank);

            musicStateStack = new Stack<MusicType>();
            // The stack always starts with silence at the bottom, so that Peek in PushMusicState
            // has an element to read.
            musicStateStack.Push(MusicType.silence);

            constantAttributes = new MusicBlockAttributeSet();

            // Commands are queued from any caller and carried out only in Update, so all changes
            // to playback happen on the thread that calls Update.
            musicCommandSchedule = new BlockingQueue<MusicCommand>();

            random = new Random();
        } // ctor


        
        /// <summary>
        /// Plays the specified sound once and plays it endlessly switching to the Starmap music-theme (if switchable)
        /// </summary>
        /// <param name="themeName">Name of the theme song</param>
        private void StartSingleTheme(string themeName) {
            if(!soundManager.Active || soundBank == null) {
                return;
            } //if

            // The cue is kept in singleCue because EnableMusic, DisableMusic,
            // UpdateCompatibleBlocks and FadeOut all read it later.
            singleCue = soundBank.GetCue(themeName);
            // When music is off, the cue is still fetched but not played, so a later Enable can
            // start it with Play.
            if(GameSettings.AudioSetting.MusicOn) {
                singleCue.Play();
            } //if
        } // StartSingleTheme


        /// <summary>
        /// Starts playing the ingame music
        /// </summary>
        private void StartStarMapMusic() {
            if(!soundManager.Active) {
                return;
            } //if

            currentMusicMetadata = starMapMusicMetaData;
            if(GameSettings.AudioSetting.MusicOn) {
                // compatibleBlocks must be built before a block can be spawned, because the spawn
                // reads it.
                UpdateCompatibleBlocks();
                AttemptSpawningRandomCompatibleMusicBlock();
            } //if
        } // StartStarMapMusic


        /// <summary>
        /// Enables Music
        /// </summary>
        private void EnableMusic(MusicType musicType) {
            if(!soundManager.Active) {
                return;
            } //if


            // For the title music, the cue is resumed or restarted only while the title is
            // current. In every case the flag is set so that later star-map updates will spawn
            // blocks.
            if(musicType == MusicType.mainTitle) {
                if(currentMusicType == musicType) {
                    if(singleCue.IsPaused) {
                        singleCue.Resume();
                    } else if(!singleCue.IsPlaying) {
                        singleCue.Play();
                    } //if 
                } // if
                musicEnabled = true;
            } else if(musicType == MusicType.starmap) {
                musicEnabled = true;
            } else if(musicType == MusicType.battleView) {
                battleViewAmbientEnabled = true;
            } // if
        } // EnableMusic

        /// <summary>
        /// Disables music.
        /// </summary>
        private void DisableMusic(MusicType musicType) {
            if(!soundManager.Active) {
                return;
            } //if


            if(musicType == MusicType.mainTitle) {
                if(currentMusicType == MusicType.mainTitle) {
                    if(singleCue.IsPlaying) {
                        singleCue.Pause();
                    } //if
                } //if
                musicEnabled = false;
            } else if(musicType == MusicType.starmap || musicType == MusicType.battleView) {
                if(currentMusicType == musicType) {
                    // Every block in the metadata is stopped, not only the ones listed as playing.
                    foreach(MusicBlock block in currentMusicMetadata.MusicBlocks) {
                        block.Stop();
                    } //foreach
                }//If

                if(musicType == MusicType.battleView) {
                    battleViewAmbientEnabled = false;
                } else {
                    musicEnabled = false;
                }// If
            }// If
        } // DisableMusic

        /// <summary>
        /// Starts playing the battleview ambient music
        /// </summary>
        private void StartBattleViewMusic() {
            if(!soundManager.Active) {
                return;
            } //if

            // The metadata is switched even when ambient music is off, so that later updates read
            // the battle-view block set.
            currentMusicMetadata = battleViewMusicMetaData;
            if(GameSettings.AudioSetting.BattleViewAmbientOn) {
                UpdateCompatibleBlocks();
                AttemptSpawningRandomCompatibleMusicBlock();
            } //if
        } // StartBattleViewMusic

        /// <summary>
        /// Starts to play a random music block.
        /// </summary>
        private void AttemptSpawningRandomCompatibleMusicBlock() {
            // An empty set of compatible blocks means nothing is spawned. A block that is already
            // playing is skipped rather than started twice.
            if(compatibleBlocks.Count > 0) {
                MusicBlock block = compatibleBlocks[random.Next(compatibleBlocks.Count)];
                if(block.IsStopped()) {
                    AddMusicBlock(block);
                }//if
            } // if
        } // AttemptSpawningRandomCompatibleMusicBlock()

        public void Update() {
            // At most one command is handled per call. A burst of scheduled commands is therefore
            // applied over several frames, in order.
            if(musicCommandSchedule.NewElement()) {
                // The lock is held only while dequeuing, so the command runs without blocking the
                // threads that schedule commands.
                musicCommandSchedule.WaitLock();
                MusicCommand musicCommand = musicCommandSchedule.Dequeue();
                musicCommandSchedule.UnLock();

                switch(musicCommand.CommandType) {
                    case MusicCommand.Type.TypeChange:
                        ExecuteMusicTypeChange(musicCommand.MusicType);
                        break;
                    case MusicCommand.Type.Disable:
                        DisableMusic(musicCommand.MusicType);
                        break;
                    case MusicCommand.Type.Enable:
                        EnableMusic(musicCommand.MusicType);
                        break;
                } // switch
            } // if
            
            // this is used to spawn random blocks.
            
            if((currentMusicType == MusicType.starmap && musicEnabled) ||
                 (currentMusicType == MusicType.battleView && battleViewAmbientEnabled)) {
                // This is used to remove stopped blocks from the currentlyPlayingBlocks
                // list to avoid iterator invalidation. 
                List<MusicBlock> stoppedBlocks = new List<MusicBlock>();
                foreach(MusicBlock block in currentlyPlayingBlocks) {
                    // Blocks in their stopping phase are already taken out of the playing list,
                    // which frees their slot for the spawn check below.
                    if(block.IsStopping())
                        stoppedBlocks.Add(block);

                }//foreach
                foreach(MusicBlock block in stoppedBlocks) {
                    currentlyPlayingBlocks.Remove(block);
                    block.Quarantine();
                }

                UpdateCompatibleBlocks();

                // An empty mix always tries to spawn a block. Otherwise, while under the maximum,
                // each update spawns with a chance of 1 in AverageTimeBetweenSpawnAttempts. For
                // example, 300 gives an expected 300 updates between tries.
                if(currentlyPlayingBlocks.Count == 0) {
                    AttemptSpawningRandomCompatibleMusicBlock();

                } else if(currentlyPlayingBlocks.Count < currentMusicMetadata.MaxSimultaneousMusicBlocks &&
                               random.Next(currentMusicMetadata.AverageTimeBetweenSpawnAttempts) == 0) {
                    AttemptSpawningRandomCompatibleMusicBlock();
                }
            } // if
        } // Update()




        /// <summary>
        /// Returns a set of specialized attributes that include 'custom' attributes
        /// that are defined in this MusicManager, and a set of attributes representing
        /// the rhythm of the music tracks the MusicManager is currently playing.
        /// </summary>
        private void UpdateCompatibleBlocks() {
            // The set starts from a copy so that the race attributes in constantAttributes are not
            // polluted by attributes of the playing blocks.
            MusicBlockAttributeSet attributes = new MusicBlockAttributeSet(constantAttributes);

            foreach(MusicBlock block in currentlyPlayingBlocks) {
                foreach(MusicBlockAttribute attr in block.Attributes.MusicBlockAttributes) {
                    attributes.MusicBlockAttributes.Add(attr);
                } //for
            } //foreach

            // singleCue is only read once a title cue has been created.
            if(singleCue != null && (singleCue.IsStopping || singleCue.IsPlaying)) {
                attributes.MusicBlockAttributes.Add(MusicBlockAttribute.Rhythm);
            } // if

            // The metadata may not be chosen yet when SetRace calls this. Any type other than
            // starmap falls back to the battle-view set.
            if(currentMusicMetadata == null) {
                if(currentMusicType == MusicType.starmap) {
                    currentMusicMetadata = starMapMusicMetaData;
                } else {
                    currentMusicMetadata = battleViewMusicMetaData;
                }
            } //if

            compatibleBlocks = currentMusicMetadata.GetLegalMusicBlocks(attributes);
        } // UpdateCompatibleBlocks()




        /// <summary>
        /// Adds a MusicBlock to the queue of blocks that are currently being played.
        /// </summary>
        /// <param name="block">MusicBlock to add.</param>
        protected void AddMusicBlock(MusicBlock block)
        {
            currentlyPlayingBlocks.Add(block);
            // Time is passed to the block as its start time. Time is public, so it is set from
            // outside this class.
            block.Play(Time);
        } // AddMusicBlock
        #region InterfaceImplementation
        /// <summary>
        /// Stops the currently playing music.
        /// </summary>
        private void FadeOut()
        {
            if (!soundManager.Active)
            {
                return;
            }

            if (currentMusicType == MusicType.mainTitle)
            {
                singleCue.Stop(AudioStopOptions.AsAuthored);
            }
            else if (currentMusicType == MusicType.starmap ||
                currentMusicType == MusicType.battleView)
            {
                // The blocks are copied first because the playing list cannot be changed while it
                // is being enumerated.
                List<MusicBlock> removedBlocks = new List<MusicBlock>();
                foreach (MusicBlock block in currentlyPlayingBlocks)
                {
                    block.Stop();
                    removedBlocks.Add(block);
                }

                foreach (MusicBlock block in removedBlocks)
                {
                    currentlyPlayingBlocks.Remove(block);
                }
            }
        } // FadeOut


        /// <summary>
        /// Specifies the race that the player will be playing as.
        /// This sets and attribute on the currently active MusicBlocks. Does not take
        /// effect until the next time a song is requested.
        /// </summary>
        /// <param name="race">Race that the player is playing as.</param>
        public void SetRace(Race race) {
            // Only one race attribute is kept, and a race not listed below leaves the set empty.
            constantAttributes.MusicBlockAttributes.Clear();
            switch(race) {
                case Race.Alkith:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.AlkithSpecific);
                    break;
                case Race.CrystalSpirit:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.CrystalSpiritSpecific);
                    break;
                case Race.Horde:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.HordeSpecific);
                    break;
                case Race.Human:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.HumanSpecific);
                    break;
                case Race.Megalanian:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.MegalanianSpecific);
                    break;
                case Race.Triton:
                    constantAttributes.MusicBlockAttributes.Add(MusicBlockAttribute.TritonSpecific);
                    break;
            }//switch

            UpdateCompatibleBlocks();
        }// SetRace


        /// <summary>
        /// Executes a MusicTypeChange. Called from Update in an attempt to 
        /// sychronize the loading of music with the rest of the code.
        /// </summary>
        /// <param name="musicType">Type of music to change to.</param>
        private void ExecuteMusicTypeChange(MusicType musicType) {
            // The old music is faded out using currentMusicType before that field is updated to
            // the new type.
            FadeOut();

            switch(musicType) {
                case MusicType.starmap:
                    StartStarMapMusic();
                    break;
                case MusicType.battleView:
                    StartBattleViewMusic();
                    break;
                case MusicType.mainTitle:
                    StartSingleTheme("MainTheme");
                    break;
            }


            // Silence has no case, so changing to it only fades out. The type is still recorded,
            // so that the flag checks in Update stop spawning blocks.
            currentMusicType = musicType;
        }

        /// <summary>
        /// Scales the volume of the music by the specified multiplier.
        /// </summary>
        /// <param name="volume">Volume scaling factor in [0, 1].</param>
        public void SetVolume(float volume) {
            if(!soundManager.Active) {
                return;
            } //if
            // The battle-view category is left alone here; SetBattleViewMusicVolume sets it
            // separately.
            themeMusicCategory.SetVolume(volume*1.00f);
            starMapMusicCategory.SetVolume(volume*1.00f);

        } // SetVolume


        /// <summary>
        /// Scales the volume of the music by the specified multiplier.
        /// </summary>
        /// <param name="volume">Volume scaling factor in [0,1].</param>
        public void SetBattleViewMusicVolume(float volume) {
            if(!soundManager.Active) {
                return;
            } //if
            battleViewMusicCategory.SetVolume(volume);
        } // SetBattleViewMusicVolume


        #region Scheduling
        BlockingQueue<MusicCommand> musicCommandSchedule;

        /// <summary>
        /// Inserts a MusicTypeChange command into the schedule.
        /// </summary>
        public void ScheduleMusicTypeChange(MusicType musicType) {
            if(musicType == MusicType.battleView || musicType == MusicType.mainTitle ||
                 musicType == MusicType.starmap || musicType == MusicType.silence) {
                // A change to the type that is already current is dropped. This compares against
                // the applied type, not against changes still waiting in the queue.
                if(musicType != currentMusicType) {
                    musicCommandSchedule.WaitLock();
                    musicCommandSchedule.Enqueue(
                        new MusicCommand(MusicCommand.Type.TypeChange, musicType));
                    musicCommandSchedule.UnLock();
                }//if
            }//if
        }//ScheduleMusicTypeChange()


        /// <summary>
        /// Schedules the music to be enabled.
        /// </summary>
        /// <param name="musicType">Type of music to enable.</param>
        public void ScheduleEnableMusic(MusicType musicType) {
            if(musicType == MusicType.mainTitle || musicType == MusicType.starmap ||
                 musicType == MusicType.battleView) {
                musicCommandSchedule.WaitLock();
                musicCommandSchedule.Enqueue(
                    new MusicCommand(MusicCommand.Type.Enable, musicType));
                musicCommandSchedule.UnLock();
            }// if
        }// ScheduleEnableMusic


        /// <summary>
        /// Schedules the music to be disabled.
        /// </summary>
        /// <param name="musicType">Type of music to disable.</param>
        public void ScheduleDisableMusic(MusicType musicType) {
            if(musicType == MusicType.mainTitle || musicType == MusicType.starmap ||
                 musicType == MusicType.battleView) {
                musicCommandSchedule.WaitLock();
                musicCommandSchedule.Enqueue(
                    new MusicCommand(MusicCommand.Type.Disable, musicType));
                musicCommandSchedule.UnLock();
            }
        }//ScheduleDisableMusic
        #endregion Scheduling

        /// <summary>
        /// Changes the music type to the top of the music state stack, and places
        /// a MusicTypeChange command on the schedule.
        /// </summary>
        /// <param name="musicType">Type of music to fade in.</param>
        public void PushMusicState(MusicType musicType) {
            if(musicType == MusicType.battleView || musicType == MusicType.mainTitle ||
                 musicType == MusicType.starmap || musicType == MusicType.silence) {
                MusicType currentState = musicStateStack.Peek();
                // Pushing the state that is already on top changes nothing, so a matching pop
                // would remove the state below it.
                if(musicType != currentState) {
                    musicStateStack.Push(musicType);
                    ScheduleMusicTypeChange(musicType);
                } // if
            }//if
        }//PushMusicState


        /// <summary>
        /// Changes the music type to the second element from the music state stack, and places
        /// a MusicTypeChange command on the schedule.
        /// </summary>
        public void PopMusicState() {
            // Popping the bottom silence entry empties the stack, and the Peek that follows
            // throws. Pushes and pops must stay balanced.
            MusicType prevState = musicStateStack.Pop();
            MusicType nextState = musicStateStack.Peek();
            
            // When the states on either side of the pop are the same, nothing is scheduled,
            // because the music does not change.
            if (prevState != nextState)
            {
                ScheduleMusicTypeChange(nextState);
            }
        }


        /// <summary>
        /// Called when the player is notified that 'toMainMenu' was triggered from the Starmap,
        /// Pauses the music, sets changes it Playing the IntroTheme
        /// </summary>
        public void GameEventsManager_toMainMenu(GameEvents e, object optionaldata) {
            PopMusicState();
        } // GameEventsManager_toMainMenu

        #endregion InterfaceImplementation
    } // MusicManager
} // LostEmpire.Sound
