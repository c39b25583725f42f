using System;
using System.Collections.Generic;
using Pollux.MDXEngine;
using Microsoft.DirectX.Direct3D;
using GameUI;
using LostEmpire.Sound;

namespace LostEmpire.NewForms.MainMenu
{
    /// <summary>
    /// The game options, opened from the main menu and from the in-game menu. It shows the
    /// graphics and sound settings of GameSettings and changes them as the player sets the
    /// gadgets. Sound changes are heard at once and stored; graphics changes are stored and the
    /// device is reset with them on the next Update, after which GraphicsSettingsChanged is raised.
    /// </summary>
    class OptionsMenu : Window
    {
        /// <summary>
        /// Raised after a graphics change has been stored and the device reset with it, so the
        /// screen may have a new size.
        /// </summary>
        public event WindowEvent GraphicsSettingsChanged;

        private static readonly int[,] resolutions = new int[,] {
            { 1024, 768 }, { 1152, 864 }, { 1280, 720 }, { 1280, 800 }, { 1280, 960 }, { 1280, 1024 },
            { 1366, 768 }, { 1440, 900 }, { 1600, 900 }, { 1600, 1200 }, { 1680, 1050 }, { 1920, 1080 }, { 1920, 1200 } };
        private static readonly MultiSampleType[] antialiasModes = new MultiSampleType[] {
            MultiSampleType.None, MultiSampleType.TwoSamples, MultiSampleType.FourSamples, MultiSampleType.EightSamples };
        private static readonly string[] antialiasNames = new string[] { "Off", "2x", "4x", "8x" };
        private static readonly ConfigArray<string, TextureFilterIndexer, TextureFilterQuality> textureFilterNames =
            new ConfigArray<string, TextureFilterIndexer, TextureFilterQuality>(
                "Bilinear", "Trilinear", "Anisotropic 2x", "Anisotropic 4x", "Anisotropic 8x", "Anisotropic 16x");
        private static readonly ConfigArray<string, QuialityIndexer, Quality> qualityNames =
            new ConfigArray<string, QuialityIndexer, Quality>("Very low", "Low", "Medium", "High", "Very high");

        private const string itemFont = "tahoma";
        private const float itemFontSize = 22f;

        private Framework framework;
        private Device device;
        private List<int[]> resolutionList;

        // Set while the gadgets are filled from the settings, so their Changed events are not
        // taken for the player's changes.
        private bool showingSettings;
        private bool graphicsChanged;
        private bool audioChanged;

        private Image frame;
        private DropDown ddResolution;
        private CheckBox chkFullScreen;
        private DropDown ddAntialias;
        private DropDown ddTextureFilter;
        private CheckBox chkBloom;
        private CheckBox chkThrustersStarmap;
        private CheckBox chkThrustersBattleview;
        private CheckBox chkBattleviewEnvironment;
        private DropDown ddNebulaDensity;
        private DropDown ddPlanetDistance;
        private DropDown ddLightQuality;
        private DropDown ddTextureQuality;
        private CheckBox chkMusic;
        private HSlider sldMusic;
        private CheckBox chkEffects;
        private HSlider sldEffects;
        private CheckBox chkAmbient;
        private HSlider sldAmbient;
        private CheckBox chkInterface;
        private HSlider sldInterface;
        private Button btnClose;

        private void ReadControls()
        {
            frame = (Image)controls["frame"];
            ddResolution = (DropDown)controls["ddResolution"];
            chkFullScreen = (CheckBox)controls["chkFullScreen"];
            ddAntialias = (DropDown)controls["ddAntialias"];
            ddTextureFilter = (DropDown)controls["ddTextureFilter"];
            chkBloom = (CheckBox)controls["chkBloom"];
            chkThrustersStarmap = (CheckBox)controls["chkThrustersStarmap"];
            chkThrustersBattleview = (CheckBox)controls["chkThrustersBattleview"];
            chkBattleviewEnvironment = (CheckBox)controls["chkBattleviewEnvironment"];
            ddNebulaDensity = (DropDown)controls["ddNebulaDensity"];
            ddPlanetDistance = (DropDown)controls["ddPlanetDistance"];
            ddLightQuality = (DropDown)controls["ddLightQuality"];
            ddTextureQuality = (DropDown)controls["ddTextureQuality"];
            chkMusic = (CheckBox)controls["chkMusic"];
            sldMusic = (HSlider)controls["sldMusic"];
            chkEffects = (CheckBox)controls["chkEffects"];
            sldEffects = (HSlider)controls["sldEffects"];
            chkAmbient = (CheckBox)controls["chkAmbient"];
            sldAmbient = (HSlider)controls["sldAmbient"];
            chkInterface = (CheckBox)controls["chkInterface"];
            sldInterface = (HSlider)controls["sldInterface"];
            btnClose = (Button)controls["btnClose"];
        }

        public override string GadgetAdressPrefix
        {
            get { return "OptionsMenu"; }
        }

        public OptionsMenu(Gui gui, Framework framework)
            : base(null, gui, "Configuration\\Interface\\OptionsMenu.xml")
        {
            this.framework = framework;
            ReadControls();
            FillLists();
            ShowSettings();

            ddResolution.Changed += new Gadget.Event(Graphics_Changed);
            chkFullScreen.Changed += new Gadget.Event(Graphics_Changed);
            ddAntialias.Changed += new Gadget.Event(Graphics_Changed);
            ddTextureFilter.Changed += new Gadget.Event(Graphics_Changed);
            chkBloom.Changed += new Gadget.Event(Graphics_Changed);
            chkThrustersStarmap.Changed += new Gadget.Event(Graphics_Changed);
            chkThrustersBattleview.Changed += new Gadget.Event(Graphics_Changed);
            chkBattleviewEnvironment.Changed += new Gadget.Event(Graphics_Changed);
            ddNebulaDensity.Changed += new Gadget.Event(Graphics_Changed);
            ddPlanetDistance.Changed += new Gadget.Event(Graphics_Changed);
            ddLightQuality.Changed += new Gadget.Event(Graphics_Changed);
            ddTextureQuality.Changed += new Gadget.Event(Graphics_Changed);

            chkMusic.Changed += new Gadget.Event(chkMusic_Changed);
            chkAmbient.Changed += new Gadget.Event(chkAmbient_Changed);
            chkEffects.Changed += new Gadget.Event(Volume_Changed);
            chkInterface.Changed += new Gadget.Event(Volume_Changed);
            sldMusic.Changed += new Gadget.Event(Volume_Changed);
            sldEffects.Changed += new Gadget.Event(Volume_Changed);
            sldAmbient.Changed += new Gadget.Event(Volume_Changed);
            sldInterface.Changed += new Gadget.Event(Volume_Changed);

            btnClose.Released += new Gadget.Event(btnClose_Released);
            this.WindowShown += new WindowEventWithSender(OptionsMenu_WindowShown);

            // Nothing else hands the stored sound settings to the sound system, so they are
            // applied once here: the volumes, and music and ambient switched on when they are on.
            if (SoundSystem.SoundManager.Active)
            {
                ApplyVolumes();
                if (GameSettings.AudioSetting.MusicOn)
                {
                    SoundSystem.MusicManager.ScheduleEnableMusic(MusicType.mainTitle);
                }
                if (GameSettings.AudioSetting.BattleViewAmbientOn)
                {
                    SoundSystem.MusicManager.ScheduleEnableMusic(MusicType.battleView);
                }
            }
        }

        private void FillLists()
        {
            resolutionList = new List<int[]>();
            for (int i = 0; i < resolutions.GetLength(0); i++)
            {
                resolutionList.Add(new int[] { resolutions[i, 0], resolutions[i, 1] });
            }
            // A size from the settings file that is not in the list is offered as well, so it
            // can be shown.
            if (FindResolution(GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height) < 0)
            {
                resolutionList.Add(new int[] { GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height });
            }
            foreach (int[] resolution in resolutionList)
            {
                ddResolution.AddItem(resolution[0] + " x " + resolution[1], itemFont, itemFontSize);
            }
            foreach (string name in antialiasNames)
            {
                ddAntialias.AddItem(name, itemFont, itemFontSize);
            }
            foreach (string name in textureFilterNames)
            {
                ddTextureFilter.AddItem(name, itemFont, itemFontSize);
            }
            foreach (DropDown qualityList in new DropDown[] { ddNebulaDensity, ddPlanetDistance, ddLightQuality, ddTextureQuality })
            {
                foreach (string name in qualityNames)
                {
                    qualityList.AddItem(name, itemFont, itemFontSize);
                }
            }
        }

        private int FindResolution(int width, int height)
        {
            for (int i = 0; i < resolutionList.Count; i++)
            {
                if (resolutionList[i][0] == width && resolutionList[i][1] == height)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets every gadget to the value GameSettings holds.
        /// </summary>
        private void ShowSettings()
        {
            showingSettings = true;
            GraphicsSetting gfx = GameSettings.GFXSetting;
            ddResolution.SelectedIndex = FindResolution(gfx.Width, gfx.Height);
            chkFullScreen.Checked = gfx.FullScreen;
            ddAntialias.SelectedIndex = Array.IndexOf(antialiasModes, gfx.Antialias);
            ddTextureFilter.SelectedIndex = (int)gfx.TextureFilter;
            chkBloom.Checked = gfx.Bloom;
            chkThrustersStarmap.Checked = gfx.ThrustersOnStarmap;
            chkThrustersBattleview.Checked = gfx.ThrustersInBattleview;
            chkBattleviewEnvironment.Checked = gfx.BattleviewEnveiroment;
            ddNebulaDensity.SelectedIndex = (int)gfx.NebuleaDensity;
            ddPlanetDistance.SelectedIndex = (int)gfx.PlanetDistance;
            ddLightQuality.SelectedIndex = (int)gfx.LightQuality;
            ddTextureQuality.SelectedIndex = (int)gfx.TextureQuality;

            SoundSetting audio = GameSettings.AudioSetting;
            chkMusic.Checked = audio.MusicOn;
            sldMusic.Value = audio.MusicVolume;
            chkEffects.Checked = audio.BattleViewEffectsOn;
            sldEffects.Value = audio.BattleViewEffectsVolume;
            chkAmbient.Checked = audio.BattleViewAmbientOn;
            sldAmbient.Value = audio.BattleViewAmbientVolume;
            chkInterface.Checked = audio.InterfaceOn;
            sldInterface.Value = audio.InterfaceVolume;
            showingSettings = false;
        }

        void OptionsMenu_WindowShown(Window sender)
        {
            ShowSettings();
        }

        void Graphics_Changed(Gadget source, float x, float y)
        {
            if (showingSettings)
            {
                return;
            }
            GraphicsSetting gfx = GameSettings.GFXSetting;
            // An entry left unselected keeps the value it stands for.
            if (ddResolution.SelectedIndex >= 0)
            {
                gfx.Width = resolutionList[ddResolution.SelectedIndex][0];
                gfx.Height = resolutionList[ddResolution.SelectedIndex][1];
            }
            gfx.FullScreen = chkFullScreen.Checked;
            if (ddAntialias.SelectedIndex >= 0)
            {
                gfx.Antialias = antialiasModes[ddAntialias.SelectedIndex];
            }
            if (ddTextureFilter.SelectedIndex >= 0)
            {
                gfx.TextureFilter = (TextureFilterQuality)ddTextureFilter.SelectedIndex;
            }
            gfx.Bloom = chkBloom.Checked;
            gfx.ThrustersOnStarmap = chkThrustersStarmap.Checked;
            gfx.ThrustersInBattleview = chkThrustersBattleview.Checked;
            gfx.BattleviewEnveiroment = chkBattleviewEnvironment.Checked;
            gfx.NebuleaDensity = QualityOf(ddNebulaDensity, gfx.NebuleaDensity);
            gfx.PlanetDistance = QualityOf(ddPlanetDistance, gfx.PlanetDistance);
            gfx.LightQuality = QualityOf(ddLightQuality, gfx.LightQuality);
            gfx.TextureQuality = QualityOf(ddTextureQuality, gfx.TextureQuality);
            graphicsChanged = true;
        }

        private static Quality QualityOf(DropDown list, Quality current)
        {
            return list.SelectedIndex >= 0 ? (Quality)list.SelectedIndex : current;
        }

        void chkMusic_Changed(Gadget source, float x, float y)
        {
            if (showingSettings)
            {
                return;
            }
            GameSettings.AudioSetting.MusicOn = chkMusic.Checked;
            if (SoundSystem.SoundManager.Active)
            {
                // The title theme and the star-map blocks share one switch in the MusicManager:
                // enabling the title enables both, and each is disabled on its own.
                if (chkMusic.Checked)
                {
                    SoundSystem.MusicManager.ScheduleEnableMusic(MusicType.mainTitle);
                }
                else
                {
                    SoundSystem.MusicManager.ScheduleDisableMusic(MusicType.mainTitle);
                    SoundSystem.MusicManager.ScheduleDisableMusic(MusicType.starmap);
                }
            }
            audioChanged = true;
        }

        void chkAmbient_Changed(Gadget source, float x, float y)
        {
            if (showingSettings)
            {
                return;
            }
            GameSettings.AudioSetting.BattleViewAmbientOn = chkAmbient.Checked;
            if (SoundSystem.SoundManager.Active)
            {
                if (chkAmbient.Checked)
                {
                    SoundSystem.MusicManager.ScheduleEnableMusic(MusicType.battleView);
                }
                else
                {
                    SoundSystem.MusicManager.ScheduleDisableMusic(MusicType.battleView);
                }
            }
            audioChanged = true;
        }

        /// <summary>
        /// The effects and interface switches are read by the SoundManager at each sound, so they
        /// and the volumes only need to be set.
        /// </summary>
        void Volume_Changed(Gadget source, float x, float y)
        {
            if (showingSettings)
            {
                return;
            }
            SoundSetting audio = GameSettings.AudioSetting;
            audio.BattleViewEffectsOn = chkEffects.Checked;
            audio.InterfaceOn = chkInterface.Checked;
            audio.MusicVolume = sldMusic.Value;
            audio.BattleViewEffectsVolume = sldEffects.Value;
            audio.BattleViewAmbientVolume = sldAmbient.Value;
            audio.InterfaceVolume = sldInterface.Value;
            ApplyVolumes();
            audioChanged = true;
        }

        private void ApplyVolumes()
        {
            if (!SoundSystem.SoundManager.Active)
            {
                return;
            }
            SoundSetting audio = GameSettings.AudioSetting;
            SoundSystem.MusicManager.SetVolume(audio.MusicVolume);
            SoundSystem.MusicManager.SetBattleViewMusicVolume(audio.BattleViewAmbientVolume);
            SoundSystem.SoundManager.BattleViewEffectsVolume = audio.BattleViewEffectsVolume;
            SoundSystem.SoundManager.SetInterfaceVolume(audio.InterfaceVolume);
        }

        void btnClose_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        /// <summary>
        /// Called every frame. A graphics change is carried out here rather than in the gadget's
        /// event, because resetting the device reloads the gui that is raising the event. Sound
        /// settings are stored once the mouse button is up, not at every step of a dragged slider.
        /// </summary>
        public void Update()
        {
            if (graphicsChanged)
            {
                graphicsChanged = false;
                GameSettings.StoreGraphicsSettings();
                ResetDevice();
                if (GraphicsSettingsChanged != null)
                {
                    GraphicsSettingsChanged();
                }
            }
            if (audioChanged && !framework.InputManager.IsMouseButtonDown(MouseButton.Left))
            {
                audioChanged = false;
                GameSettings.StoreAudioSettings();
            }
        }

        /// <summary>
        /// Resets the device with the stored size and window mode, set up as Program.Main sets up
        /// the first one. Every state drops its device content before and loads it again after,
        /// which makes the render targets with the new anti-aliasing and bloom settings and gives
        /// the gui the new screen size.
        /// </summary>
        private void ResetDevice()
        {
            GraphicsSetting gfx = GameSettings.GFXSetting;
            PresentParameters pp = device.PresentationParameters;
            pp.BackBufferWidth = gfx.Width;
            pp.BackBufferHeight = gfx.Height;
            pp.Windowed = !gfx.FullScreen;
            if (pp.Windowed)
            {
                pp.DeviceWindow = framework;
                framework.ClientSize = new System.Drawing.Size(gfx.Width, gfx.Height);
            }
            else
            {
                pp.DeviceWindow = null;
            }

            framework.GraphicsManager.SuspendDevice();
            device.Reset(pp);
            framework.GraphicsManager.ResumeDevice();
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                device = null;
            }
        }
    }
}
