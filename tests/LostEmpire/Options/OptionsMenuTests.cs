/*
 * Sets up a windowed Direct3D device around the options menu, drives it with simulated mouse
 * frames, and checks what each change writes and resets. MenuState builds the renderer, gui and
 * OptionsMenu on a full content load, and on a partial load only resizes the gui to the new back
 * buffer. It counts its content loads and the menu's GraphicsSettingsChanged events, and the tests
 * read those counts. The test class saves the player's settings files in its constructor and
 * writes them back, or deletes them, in Dispose.
 */
using System;
using System.IO;
using GameUI;
using GameUI.GuiDesigner;
using GameUI.Rendering;
using LostEmpire;
using LostEmpire.NewForms.MainMenu;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.LostEmpire.Options
{
    /// <summary>
    /// The main menu's part of a run, as Program.Main and MainMenuState set it up: settings loaded,
    /// the sound system started, the device made from the graphics settings, and a state whose gui
    /// holds the options menu and reloads at the back buffer's size after a reset.
    /// </summary>
    class MenuState : GameState
    {
        /// <summary>
        /// Set by the test before the framework is initialized, and handed to the OptionsMenu on
        /// the first full load.
        /// </summary>
        public Framework Framework;
        public MDXRenderer Renderer = new MDXRenderer();
        public Gui Gui;
        public OptionsMenu Menu;
        /// <summary>
        /// Counts LoadGraphicsContent calls, so an unchanged count shows that no device reset
        /// happened.
        /// </summary>
        public int Loads;
        /// <summary>
        /// Raised by the menu's GraphicsSettingsChanged event.
        /// </summary>
        public int GraphicsChanges;

        public override void Initialize() { }

        public override void LoadGraphicsContent(bool loadAllContent, Device device)
        {
            Loads++;
            PresentParameters pp = device.PresentationParameters;
            // A full load creates the renderer, the gui from the Skin folder under the base
            // directory, and the menu. A partial load relies on those objects and would hit null
            // without an earlier full load.
            if (loadAllContent)
            {
                Renderer.LoadGraphicsContent(device, true);
                Gui = new Gui(Renderer);
                Gui.LoadGui(GuiDesignStored.RestoreGuiDesign(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameUI", "Skin") + Path.DirectorySeparatorChar, device),
                    pp.BackBufferWidth, pp.BackBufferHeight);
                Menu = new OptionsMenu(Gui, Framework);
                Menu.GraphicsSettingsChanged += () => GraphicsChanges++;
            }
            else
            {
                Gui.SetScreenSize(pp.BackBufferWidth, pp.BackBufferHeight, false);
            }
            // The menu gets the same flag on both paths.
            Menu.LoadGraphicsContent(device, loadAllContent);
        }

        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            Menu.UnloadGraphicsContent(unloadAllContent);
        }

        public override void Update(GameTime gameTime) { }

        public override void Render(Device device, GameTime gameTime) { }

        /// <summary>One frame of the menu with the mouse at a point in gui units.</summary>
        public void Frame(bool left, float x, float y)
        {
            // Gui coordinates are divided by the gui's input scales and rounded to give mouse
            // positions. A fixed 0.02f is passed to the update.
            Gui.Update(new MouseState(left, false, false, (int)Math.Round(x / Gui.InputScales[0]), (int)Math.Round(y / Gui.InputScales[1]), 0), 0.02f);
            Gui.Render();
            Menu.Update();
        }

        public void ClickOn(Gadget g)
        {
            float x = g.GlobalX + g.Width / 2, y = g.GlobalY + g.Height / 2;
            // Three frames at the gadget's centre: over without a button, pressed, then released,
            // which the gui takes as a click.
            Frame(false, x, y);
            Frame(true, x, y);
            Frame(false, x, y);
        }
    }

    [Collection("Game")]
    public class OptionsMenuTests : IDisposable
    {
        readonly Framework framework = new Framework();
        /// <summary>
        /// Both paths sit in the application data folder, where the menu is expected to write its
        /// settings.
        /// </summary>
        readonly string gfxFile = GameData.getApplicationDataFolder() + "GFXSettings.ini";
        readonly string audioFile = GameData.getApplicationDataFolder() + "SoundSettings.ini";
        readonly byte[] gfxBefore, audioBefore;
        readonly MenuState state = new MenuState();

        public OptionsMenuTests()
        {
            // The player's own settings files are put back afterwards.
            gfxBefore = File.Exists(gfxFile) ? File.ReadAllBytes(gfxFile) : null;
            audioBefore = File.Exists(audioFile) ? File.ReadAllBytes(audioFile) : null;

            GameData.gameEventsManager = GameEventsManager.Instance;
            // Default settings give every test the same starting resolution. Full screen is turned
            // off to match the windowed device.
            GameSettings.GFXSetting = GraphicsSetting.Default;
            GameSettings.GFXSetting.FullScreen = false;
            GameSettings.AudioSetting = SoundSetting.Default;
            // The sound system is started only when no manager exists yet, so repeated test
            // classes reuse it.
            if (SoundSystem.SoundManager == null)
            {
                SoundSystem.init();
            }
            state.Framework = framework;
            DeviceSettings ds = new DeviceSettings();
            ds.PresentParameters = new PresentParameters
            {
                BackBufferFormat = Format.X8R8G8B8,
                BackBufferWidth = GameSettings.GFXSetting.Width,
                BackBufferHeight = GameSettings.GFXSetting.Height,
                Windowed = true,
                DeviceWindow = framework,
            };
            // state.Frame uses Gui and Menu next, so Initialize must have led to a full content
            // load.
            framework.Initialize(ds, "Lost Empire - Immortals", state);
            // One idle frame at the origin runs before the menu is shown.
            state.Frame(false, 0, 0);
            state.Menu.Visible = true;
        }

        public void Dispose()
        {
            framework.Dispose();
            Restore(gfxFile, gfxBefore);
            Restore(audioFile, audioBefore);
        }

        static void Restore(string file, byte[] before)
        {
            // A file that did not exist before the test is deleted rather than left behind.
            if (before == null) File.Delete(file);
            else File.WriteAllBytes(file, before);
        }

        Gadget Control(string name)
        {
            return state.Menu.MainGadget.GetChild(name);
        }

        [Fact]
        public void ANewResolutionIsStoredTheDeviceResetWithItAndTheChangeAnnounced()
        {
            DropDown resolutions = (DropDown)Control("ddResolution");
            // The default settings must show 1024 x 768 as the selected item.
            Assert.Equal("1024 x 768", ((Label)resolutions.ShowedItem).Text);

            state.ClickOn(resolutions.Button);
            // Items[2], the third entry, is expected to be 1280 x 720 by the checks below.
            state.ClickOn(resolutions.Items[2]);

            Assert.Equal(1, state.GraphicsChanges);
            Assert.Contains("<Width>1280</Width>", File.ReadAllText(gfxFile));
            Assert.Equal(720, framework.GraphicsManager.Device.PresentationParameters.BackBufferHeight);
            // The window's client area follows the new width, 1280.
            Assert.Equal(1280, framework.ClientSize.Width);
            // The gui was reloaded at the new size: 16:9 is 1778 units wide.
            Assert.Equal(1778, (int)Math.Round(state.Gui.ScreenWidth));
        }

        [Fact]
        public void ASoundChangeIsStoredWithoutResettingTheDevice()
        {
            // The count is taken after the constructor's loads, so only loads caused by the click
            // are measured.
            int loads = state.Loads;

            // A single click from the default settings must turn music off.
            state.ClickOn(Control("chkMusic"));

            Assert.False(GameSettings.AudioSetting.MusicOn);
            Assert.Contains("<MusicOn>false</MusicOn>", File.ReadAllText(audioFile));
            Assert.Equal(0, state.GraphicsChanges);
            // An unchanged Loads count means the sound change caused no content reload.
            Assert.Equal(loads, state.Loads);
        }
    }
}
