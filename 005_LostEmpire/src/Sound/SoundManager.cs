/*
 * Loads the XACT audio engine with its wave banks and sound banks, then runs a background thread.
 * On each pass that thread updates the engine, moves queued battle sounds into a live 3D sound
 * list, updates that list and removes finished sounds, and calls MusicManager.Update about every
 * 500 ms. If the engine constructor throws, AudioEngine stays null, Active is false, and the
 * banks, the thread and the window-event hooks are never set up. Battle sounds cross from the
 * caller's thread through a BlockingQueue, while interface cues play directly on the caller's
 * thread. Gadget wiring hooks UI trees recursively, and ShutDown stops the loop.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using LostEmpire;
using LostEmpire.NewForms;

namespace LostEmpire.Sound
{
    /// <summary>
    /// Helper class responsible for loading and playing sounds.
    /// </summary>
    /// 
    public class SoundManager
    {
        /// <summary>
        /// Becomes true only when the AudioEngine constructor returned without throwing.
        /// </summary>
        private bool active;
        public AudioEngine AudioEngine;
        WaveBank interfaceSoundsWaveBank;
        SoundBank interfaceSoundsSoundBank;
        WaveBank themesWaveBank;
                
        /// <summary>
        /// This list is shared between the update thread and Add3DSound, and every access takes
        /// lock(sounds).
        /// </summary>
        LinkedList<I3DSound> sounds;
        Thread soundUpdateThread;
          
        SoundBank battleviewSoundBank;
        WaveBank battleviewWaveBank;
        public MusicManager MusicManager;       
        AudioCategory battleViewEffectsCategory;
        AudioCategory interfaceCategory;

        public bool WindowSoundsEnabled = false;

        AudioListener listener = new AudioListener();
        int updateRate = 50; // means update 20 times per second                                                   
        bool shutDownNow;

        /// <summary>
        /// Battle sounds wait here until the update thread drains the queue into the sounds list.
        /// </summary>
        BlockingQueue<Sound> newSounds = new BlockingQueue<Sound>();

        /// <summary>
        /// Remember the last hovered and pressed gadget so that repeated events from the same
        /// gadget make no new sound.
        /// </summary>
        GameUI.Gadget hoverGadget;
        GameUI.Gadget pressGadget;
        float battleViewEffectsVolume;

        public SoundManager()
        {
            this.sounds = new LinkedList<I3DSound>();

            try
            {
                AudioEngine = new AudioEngine(@"Content\XACT\Win\LostEmpire.xgs");
                active = true;
            }
            catch (Exception)
            {
                active = false;
            }      
            
            if (AudioEngine != null)
            {
                // Uses the streaming WaveBank overload with offset 0 and packet size 4, unlike the
                // other banks, which are loaded whole.
                themesWaveBank = new WaveBank(AudioEngine, @"Content\XACT\Win\Themes.xwb", 0, 4);
                interfaceSoundsWaveBank = new WaveBank(AudioEngine, @"Content\XACT\Win\InterfaceSounds.xwb");
                interfaceSoundsSoundBank = new SoundBank(AudioEngine, @"Content\XACT\Win\InterfaceSounds.xsb");

                battleviewWaveBank = new WaveBank(AudioEngine, @"Content\XACT\Win\SFX.xwb");
                battleviewSoundBank = new SoundBank(AudioEngine, @"Content\XACT\Win\SFX.xsb");

                battleViewEffectsCategory = AudioEngine.GetCategory("SFX");
                interfaceCategory = AudioEngine.GetCategory("Interface");

                // Must exist before the thread starts, because ThreadTask calls
                // MusicManager.Update without a null check.
                MusicManager = new MusicManager(this);
                AudioEngine.Update();

                soundUpdateThread = new Thread(new ThreadStart(this.ThreadTask));
                // As a background thread, it does not keep the process alive on exit.
                soundUpdateThread.IsBackground = true;
                soundUpdateThread.Start();

                // Registered only when the engine loaded, so window sounds never fire without
                // audio.
                GameData.gameEventsManager.RegisterNoReset(GameEvents.windowShown, new GameEvent(this.WindowShown));
                GameData.gameEventsManager.RegisterNoReset(GameEvents.windowHidden, new GameEvent(this.WindowHidden));
            }
        }

        private void ThreadTask()
        {
            // stamp starts at the current time, so the first pass updates the music at once.
            DateTime stamp = DateTime.Now;

            while (!shutDownNow)
            {
                if (AudioEngine != null)
                {
                    // The queue is drained only when TryLock succeeds, and UnLock is called only
                    // inside that branch. Otherwise the pending sounds wait for a later pass.
                    if (newSounds.TryLock())
                    {
                        while (newSounds.NewElement())
                        {
                            Sound newSound = newSounds.Dequeue();
                            // Taken under the list lock because Add3DSound can append to the same
                            // list from another thread.
                            lock (sounds) { sounds.AddLast(newSound); }
                        }
                        newSounds.UnLock();
                    }

                    AudioEngine.Update();
                                                        
                    lock (sounds)
                    {
                    LinkedListNode<I3DSound> currentSound = sounds.First;                    
                    while (currentSound != null)
                    {
                        // A true result from update() marks the sound finished. Next is read
                        // before Remove, because a removed LinkedListNode no longer links to the
                        // rest of the list.
                        if (currentSound.Value.update())
                        {
                            LinkedListNode<I3DSound> oldCurrentSound = currentSound;
                            currentSound = currentSound.Next;
                            sounds.Remove(oldCurrentSound);                            
                        }
                        else
                        {
                            currentSound = currentSound.Next;
                        }
                    }
                    }
                }

                // With the default 50 ms sleep, this limits MusicManager.Update to roughly every
                // tenth pass.
                if (DateTime.Now >= stamp)
                {
                    MusicManager.Update();
                    stamp = DateTime.Now.AddMilliseconds(500);
                }
                // When updateRate is 0 or negative, the loop runs with no pause at all.
                if (updateRate > 0)
                {
                    Thread.Sleep(updateRate);
                }
            }
        }

        /// <summary>
        /// Only the first call has an effect. Join waits for the current pass to finish. When audio
        /// never loaded there is no thread, so only the flag is set.
        /// </summary>
        public void ShutDown()
        {
            if (!shutDownNow)
            {
                shutDownNow = true;
                if (soundUpdateThread != null)
                {
                    soundUpdateThread.Join();
                }
            }
        }

        public int UpdateRate
        {
            get { return updateRate; }
            set { updateRate = value; }
        }

        public bool Active
        {
            get { return active; }
        }

        public void Add3DSound(I3DSound sound)
        {
            // This adds to the list under the list lock, which the update thread also holds while
            // it walks and changes the same list.
            lock (sounds) { sounds.AddLast(sound); }
        }

        public void SetGlobalVariable(string name, float value)
        {
            if (AudioEngine != null)
            {
                AudioEngine.SetGlobalVariable(name, value);
            }
        }

        // Play an interface Cue from the sound bank.
        private void PlayCue(SoundbankType type, string cueName)
        {
            //Check if sounds are active otherwise leave method.
            if (AudioEngine == null) return;
            // Only the Interface bank is handled; any other type throws ArgumentException.
            switch (type)
            {
                case SoundbankType.Interface:
                    interfaceSoundsSoundBank.PlayCue(cueName);
                    break;
                default:
                    throw new ArgumentException("No soundBank of this type exists");
            }
        }

        //               Battleview Sounds
        public Sound PlayBattleviewSound(string soundName, AudioEmitter emitter, float scale, bool force)
        {
            // Returns null when audio is inactive or battle effects are off, so callers must
            // check. Without force, a sound made while three are already pending is returned but
            // never queued, so the update thread never plays or updates it.
            if (!Active) return null;
            if (!GameSettings.AudioSetting.BattleViewEffectsOn) return null;
            Sound sound = new Sound(battleviewSoundBank, soundName, emitter, listener, scale);
            // WaitLock is held across both the Count check and Enqueue, so the update thread
            // cannot drain the queue between them.
            newSounds.WaitLock();
            if (force || newSounds.Count < 3)
            {
                newSounds.Enqueue(sound);
            }
            newSounds.UnLock();
            return sound;
        }

        public Sound PlayBattleviewSound(string soundName, Microsoft.DirectX.Vector3 position, float scale, bool force)
        {
            if (!Active) return null;
            if (!GameSettings.AudioSetting.BattleViewEffectsOn) return null;
            AudioEmitter emitter = new AudioEmitter();
            // The DirectX position is scaled by 100 into an XNA vector; for example (1, 2, 0.5)
            // becomes (100, 200, 50).
            emitter.Position = new Vector3(position.X * 100, position.Y * 100, position.Z * 100);
            Sound sound = new Sound(battleviewSoundBank, soundName, emitter, listener, scale);
            newSounds.WaitLock();
            if (force || newSounds.Count < 3)
            {
                newSounds.Enqueue(sound);
            }
            newSounds.UnLock();
            return sound;
        }

        // Interface
        public enum InterfaceSoundTypes
        {
            ButtonPressed,
            ButtonReleased,
            ButtonHover,
            StarMapButtonPressed,
            DropDownDown,
            DropDownUp,
            CheckboxOn,
            CheckboxOff,
            SelectFleet,
            SelectSystem,
            WindowAppear,
            WindowDisappear,
            KeyHit
        };

        public void PlayInterfaceSound(InterfaceSoundTypes buttonType)
        {
            if (!Active) return;
            if (!GameSettings.AudioSetting.InterfaceOn) return;
            // Each of the 13 InterfaceSoundTypes values maps to exactly one cue name in the
            // interface bank.
            switch (buttonType)
            {
                case InterfaceSoundTypes.ButtonPressed:
                    PlayCue(SoundbankType.Interface, "button-pressed");
                    break;
                case InterfaceSoundTypes.ButtonReleased:
                    PlayCue(SoundbankType.Interface, "button-released");
                    break;
                case InterfaceSoundTypes.ButtonHover:
                    PlayCue(SoundbankType.Interface, "button-hover");
                    break;                
                case InterfaceSoundTypes.DropDownDown:
                    PlayCue(SoundbankType.Interface, "list-dropdown");
                    break;
                case InterfaceSoundTypes.DropDownUp:
                    PlayCue(SoundbankType.Interface, "list-pullup");
                    break;
                case InterfaceSoundTypes.CheckboxOn:
                    PlayCue(SoundbankType.Interface, "checkbox-on");
                    break;
                case InterfaceSoundTypes.CheckboxOff:
                    PlayCue(SoundbankType.Interface, "checkbox-off");
                    break;
                case InterfaceSoundTypes.SelectFleet:
                    PlayCue(SoundbankType.Interface, "select-fleet");
                    break;
                case InterfaceSoundTypes.SelectSystem:
                    PlayCue(SoundbankType.Interface, "select-system");
                    break;
                case InterfaceSoundTypes.WindowAppear:
                    PlayCue(SoundbankType.Interface, "window-appear");
                    break;
                case InterfaceSoundTypes.WindowDisappear:
                    PlayCue(SoundbankType.Interface, "window-disappear");
                    break;
                case InterfaceSoundTypes.StarMapButtonPressed:
                    PlayCue(SoundbankType.Interface, "starmap-button-pressed");
                    break;
                case InterfaceSoundTypes.KeyHit:
                    PlayCue(SoundbankType.Interface, "keyhit");
                    break;
            }
        }

        public void addInterfaceSoundsToGadgetsAndChildren(List<GameUI.Gadget> gadgets)
        {
            foreach (GameUI.Gadget g in gadgets)
            {
                addInterfaceSoundsToGadgetAndChildren(g);
            }
        }

        /// <summary>
        /// The else-if chain gives each gadget one set of hooks. Buttons inside a DropDown get the
        /// dropdown sound on click instead of the press and release sounds. The recursion through
        /// Children covers every descendant, and calling this again on the same tree adds the
        /// handlers a second time.
        /// </summary>
        public void addInterfaceSoundsToGadgetAndChildren(GameUI.Gadget gadget)
        {
            if (gadget is GameUI.Button)
            {
                GameUI.Button b = gadget as GameUI.Button;
                b.Hover += new GameUI.Gadget.Event(this.ButtonHover);
                b.Exit += new GameUI.Gadget.Event(this.ButtonExit);
                if (b.Parent is GameUI.DropDown)
                {
                    b.Click += new GameUI.Gadget.Event(this.DropDown);
                }
                else
                {              
                    b.Released += new GameUI.Gadget.Event(this.ButtonReleased);
                    b.Click += new GameUI.Gadget.Event(this.ButtonClick);
                }
            }
            else if (gadget is GameUI.DropDown)
            {
                GameUI.DropDown b = gadget as GameUI.DropDown;
                b.Click += new GameUI.Gadget.Event(this.DropDown);
            }
            else if (gadget is GameUI.CheckBox)
            {
                GameUI.CheckBox c = gadget as GameUI.CheckBox;
                c.Click += new GameUI.Gadget.Event(this.CheckboxChanged);
            }
            else if (gadget is GameUI.TextBox)
            {
                GameUI.TextBox t = gadget as GameUI.TextBox;
                t.KeyHit += new GameUI.Gadget.Event(this.KeyHit);
            }

            addInterfaceSoundsToGadgetsAndChildren(gadget.Children);
        }

        public void ButtonHover(GameUI.Gadget source, float x, float y)
        {
            // Hover events only make a sound when the hovered gadget changes; ButtonExit clears
            // hoverGadget so the next hover sounds again.
            if (source != hoverGadget)
            {
                hoverGadget = source;
                PlayInterfaceSound(InterfaceSoundTypes.ButtonHover);
            }
        }

        public void ButtonExit(GameUI.Gadget source, float x, float y)
        {
            hoverGadget = null;
            // Leaving a gadget while one is still marked pressed plays the release sound and
            // clears pressGadget.
            if (pressGadget != null)
            {
                ButtonReleased(source, x, y);
            }
        }

        public void ButtonClick(GameUI.Gadget source, float x, float y)
        {
            // A second click on the same gadget stays silent until ButtonReleased sets pressGadget
            // back to null.
            if (source != pressGadget)
            {
                pressGadget = source;
                PlayInterfaceSound(InterfaceSoundTypes.ButtonPressed);
            }
        }

        public void ButtonReleased(GameUI.Gadget source, float x, float y)
        {
            pressGadget = null;
            PlayInterfaceSound(InterfaceSoundTypes.ButtonReleased);
        }

        private void WindowShown(GameEvents gameEvent, object data)
        {
            if (!WindowSoundsEnabled) return;
            // Windows flagged Quiet show and hide without a sound.
            if ((data as Window).Quiet) return;
            PlayInterfaceSound(InterfaceSoundTypes.WindowAppear);
        }

        private void WindowHidden(GameEvents gameEvent, object data)
        {
            if (!WindowSoundsEnabled) return;
            if ((data as Window).Quiet) return;
            PlayInterfaceSound(InterfaceSoundTypes.WindowDisappear);
        }

        private void CheckboxChanged(GameUI.Gadget source, float x, float y)
        {
            if ((source as GameUI.CheckBox).Checked == false)
            {
                SoundSystem.SoundManager.PlayInterfaceSound(InterfaceSoundTypes.CheckboxOn);
            }
            else
            {
                SoundSystem.SoundManager.PlayInterfaceSound(InterfaceSoundTypes.CheckboxOff);
            }
        }

        private void DropDown(GameUI.Gadget source, float x, float y)
        {
            GameUI.DropDown dropdown = null;
            // The source can be the DropDown itself or a button inside it; for a button, its
            // parent is used. A visible list plays the down cue, and a hidden one plays the up
            // cue.
            if (source is GameUI.DropDown)
            {
                dropdown = source as GameUI.DropDown;
            }
            else if (source is GameUI.Button)
            {
                dropdown = source.Parent as GameUI.DropDown;
            }

            if (dropdown != null)
            {
                if (dropdown.ListBox.Visible)
                {
                    PlayInterfaceSound(InterfaceSoundTypes.DropDownDown);
                }
                else
                {
                    PlayInterfaceSound(InterfaceSoundTypes.DropDownUp);
                }
            }
        }

        private void KeyHit(GameUI.Gadget source, float x, float y)
        {
            PlayInterfaceSound(InterfaceSoundTypes.KeyHit);
        }

        public void GameEventsManager_planetarySystemSelected(GameEvents gameEvent, object data)
        {
            PlayInterfaceSound(InterfaceSoundTypes.SelectSystem);
        }

        public void GameEventsManager_fleetSelected(GameEvents gameEvent, object data)
        {
            PlayInterfaceSound(InterfaceSoundTypes.SelectFleet);
        }


        public enum InterfaceType
        {
            MainMenu,
            StarMap,
        }

        public float BattleViewEffectsVolume
        {
            get { return this.battleViewEffectsVolume; }
            set 
            {
                // While audio is inactive, the value is ignored and the stored volume stays at its
                // last accepted value, which starts at 0.
                if (!Active) return;
               battleViewEffectsCategory.SetVolume(value * 1);
               battleViewEffectsVolume = value; 
            }
        }

        public void SetInterfaceVolume(float volume)
        {
            if (!Active) return;
            // Interface volume is scaled to 70%, so 1.0 becomes 0.7. The value is not stored.
            interfaceCategory.SetVolume(volume * 0.7f);
        }

        public AudioListener Listener
        {
            get { return listener; }
        }
    }
}
