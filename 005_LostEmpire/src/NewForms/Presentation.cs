/*
 * Runs the start-up presentation as a game state. On the first run it shows a splash image while a
 * background thread loads the game, then plays the intro video and switches to the main menu. On
 * later runs it plays the intro at once and pops back to the previous state. Update advances the
 * state machine and starts the videos, while the video player's state callback and key releases
 * move it on. Render draws either the splash or the current video frame fitted to the screen
 * width. The callback and the key handler change currentState while holding a lock on the
 * instance.
 */
using System.Drawing;
using Microsoft.DirectX.Direct3D;

using static LostEmpire.SoundSystem;
using Pollux.MDXEngine;
using Oblato.VideoPlayback;
using System.Windows.Forms;
using LostEmpire.NewForms.MainMenu;
using Microsoft.DirectX.DirectInput;
using System.Threading;
using MusicType = LostEmpire.Sound.MusicType;
using Device = Microsoft.DirectX.Direct3D.Device;

namespace LostEmpire.NewForms
{
    class Presentation : GameState
    {
        /// <summary>
        /// The logo and intro each have a Play state, in which Update starts the video, and a
        /// Playing state that waits for the video to finish or for a key. Exit leaves the
        /// presentation.
        /// </summary>
        enum PresentationState { Loading, PlayPolluxLogo, PlayingPolluxLogo, PlayInto, PlayingIntro, Exit }


        Thread loadingThread;
        Framework framework;
        Sprite sprite;
        Texture texture;
        Rectangle srcRect;
        SizeF dstRect;
        PointF position;
        VideoEvent videoEvent;
        /// <summary>
        /// True on the first run, when resources are created and loading starts; false when only
        /// the intro is replayed.
        /// </summary>
        bool firstRun;
        /// <summary>
        /// Starts as Loading, the enum's default value. On later runs, LoadGraphicsContent moves it
        /// to PlayInto.
        /// </summary>
        PresentationState currentState;

        public Presentation(Framework framework,bool firstRun)
            : base()
        {
            this.framework = framework;
            this.firstRun = firstRun;
        }

        /// <summary>
        /// With sound active, the first run pushes a silence state onto the music stack; later runs
        /// pop the top music state instead.
        /// </summary>
        public override void Initialize()
        {
            inputBroadcaster.KeyUpEvent += new KeyEvent(inputBroadcaster_KeyUpEvent);
            if (SoundManager.Active)
            {
                if (firstRun)
                {
                    MusicManager.PushMusicState(MusicType.silence);
                }
                else
                {
                    MusicManager.PopMusicState();
                }
            }
        }

        /// <summary>
        /// A full load creates the shared DirectX resources and starts loading (first run only),
        /// loads the splash texture and sprite, and hooks the video callback. Otherwise the device
        /// was reset, and only the sprite is restored.
        /// </summary>
        public override void LoadGraphicsContent(bool loadAllContent, Device device)
        {
            if (loadAllContent)
            {
                if (firstRun)
                {
                    modBattleVars.framework = framework;
                    // The game folder is the current one, as for every other loader (Application.StartupPath is the test host's in tests).
                    modBattleVars.dxResources = new DXResources(framework, System.Environment.CurrentDirectory);
                    modBattleVars.Device = device;
                    modBattleVars.dxResources.framework_LoadContentEvent(true, device);
                    // modStartup.Load runs on its own thread so the splash keeps rendering; Update
                    // polls this thread's state to learn when loading has ended.
                    loadingThread = new Thread(new ThreadStart(modStartup.Load));
                    loadingThread.Start();
                }
                else
                {
                    currentState = PresentationState.PlayInto;
                }
                texture = TextureLoader.FromFile(device, "Pictures\\load\\Splash.jpg");

                ((Form)framework).WindowState = FormWindowState.Normal;
                
                sprite = new Sprite(device);
                // The source rectangle covers the whole splash and the destination is the
                // back-buffer size, so the splash is stretched to full screen.
                SurfaceDescription desc = texture.GetLevelDescription(0);
                srcRect = new Rectangle(0, 0, desc.Width, desc.Height);
                dstRect = new SizeF(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight);
                position = new PointF(0, 0);

                // The delegate is kept in a field so the same instance can be removed again in
                // Update's Exit branch.
                videoEvent = new VideoEvent(VideoPlayer_ViodeoStateChanged);
                modBattleVars.dxResources.VideoPlayer.ViodeoStateChanged += videoEvent;
            }
            else
            {
                sprite.OnResetDevice();
            }


        }



        public override void Render(Device device, GameTime gameTime)
        {
            device.Clear(ClearFlags.Target, System.Drawing.Color.Black.ToArgb(), 1.0f, 1);
            device.BeginScene();

            // While a video plays, each frame swaps in the player's current video texture and
            // sizes the source rectangle to it. A null video texture leaves the previous texture
            // in place.
            switch (currentState)
            {
                case PresentationState.PlayingPolluxLogo:
                    texture = modBattleVars.dxResources.VideoTexture;
                    if (texture != null)
                    {
                        srcRect = new Rectangle(0, 0, texture.GetLevelDescription(0).Width, texture.GetLevelDescription(0).Height);
                    }
                    break;
                case PresentationState.PlayingIntro:
                    texture = modBattleVars.dxResources.VideoTexture;
                    if (texture != null)
                    {
                        srcRect = new Rectangle(0, 0, texture.GetLevelDescription(0).Width, texture.GetLevelDescription(0).Height);
                    }
                    break;
                default:
                    break;
            }

            sprite.Begin(SpriteFlags.None);
            SurfaceDescription desc;
            float textureHeight;
            float screenHeight;
            int screenHeightPixel;
            int screenWidthPixel;
            // The splash is drawn stretched. Video frames are drawn full width with a height of
            // screenHeight × (1 − (screenAspect − textureAspect)), using height/width aspects, and
            // centred vertically. E.g. a 1280×1024 screen (0.8) with a 16:9 video (0.5625) gives
            // 1024 × 0.7625 ≈ 781 pixels at Y ≈ 121.
            switch (currentState)
            {
                case PresentationState.Loading:
                    sprite.Draw2D(texture, srcRect, dstRect, position, Color.White);
                    break;
                default:
                    if (texture != null && !texture.Disposed)
                    {
                        desc = texture.GetLevelDescription(0);
                        textureHeight = ((float)desc.Height / (float)desc.Width);
                        screenHeight = (float)device.PresentationParameters.BackBufferHeight / (float)device.PresentationParameters.BackBufferWidth;
                        screenHeightPixel = device.PresentationParameters.BackBufferHeight;
                        screenWidthPixel = device.PresentationParameters.BackBufferWidth;

                        dstRect = new SizeF(screenWidthPixel, (screenHeightPixel * (1 - (screenHeight - textureHeight))));
                        position = new PointF(0, ((screenHeightPixel - dstRect.Height) / 2));

                        sprite.Draw2D(texture, srcRect, dstRect, position, Color.White);
                    }
                    break;
            }
            sprite.End();

            

            device.EndScene();
            device.Present();
        }

        /// <summary>
        /// A full unload disposes the sprite and texture. A device loss only lets the sprite
        /// release its device resources, which pairs with the OnResetDevice call in
        /// LoadGraphicsContent.
        /// </summary>
        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {

                if (sprite != null && !sprite.Disposed)
                {
                    sprite.Dispose();
                }
                if (texture != null && !texture.Disposed)
                {
                    texture.Dispose();
                }

            }
            else
            {
                sprite.OnLostDevice();
            }
        }

        /// <summary>
        /// Each Play state starts its video and switches to the matching Playing state in the same
        /// step, so each video is started once. Exit unhooks the callback and stops playback. It
        /// then opens the main menu on the first run, or pops this state and pushes the main-title
        /// music otherwise.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            switch (currentState)
            {
                case PresentationState.PlayPolluxLogo:
                    currentState = PresentationState.PlayingPolluxLogo;
                    modBattleVars.dxResources.PlayFile("Pictures\\Video\\LogoAni.mpg", VideoOptions.SingleRun);
                    break;
                case PresentationState.PlayInto:
                    currentState = PresentationState.PlayingIntro;
                    modBattleVars.dxResources.PlayFile("Pictures\\Video\\PolluxFilm.wmv", VideoOptions.SingleRun);
                    break;
                case PresentationState.Exit:
                    modBattleVars.dxResources.VideoPlayer.ViodeoStateChanged -= videoEvent;
                    modBattleVars.dxResources.VideoPlayer.Stop();
                    if (firstRun)
                    {
                        framework.GameStateManager.NewState(new MainMenuState(framework));
                    }
                    else
                    {
                        framework.GameStateManager.PopState();
                        if (SoundManager.Active)
                        {
                            MusicManager.PushMusicState(MusicType.mainTitle);
                        }
                        

                    }
                    break;
                default:
                    break;
            }
            // Sleeping 40 ms per update limits the presentation loop to at most about 25 updates
            // per second.
            Thread.Sleep(40);
            // Once the loading thread has stopped, the splash texture is disposed and the intro is
            // queued. Render skips disposed textures, so nothing is drawn until the video texture
            // appears.
            if (currentState == PresentationState.Loading && loadingThread.ThreadState == ThreadState.Stopped)
            {
                texture.Dispose();
                currentState = PresentationState.PlayInto;
            }
        }

        /// <summary>
        /// Called on video player state changes; only Finished moves the state on, from the logo to
        /// PlayInto and from the intro to Exit. Other video states, and any other presentation
        /// state, are ignored.
        /// </summary>
        private void VideoPlayer_ViodeoStateChanged(VideoState newState)
        {
            lock (this)
            {
                switch (currentState)
                {
                    case PresentationState.PlayingPolluxLogo:
                        switch (newState)
                        {
                            case VideoState.Paused:
                            case VideoState.Playing:
                            case VideoState.Stopped:
                                break;
                            case VideoState.Finished:
                                currentState = PresentationState.PlayInto;
                                break;
                        }
                        break;
                    case PresentationState.PlayingIntro:
                        switch (newState)
                        {
                            case VideoState.Playing:
                                break;
                            case VideoState.Finished:
                                
                                currentState = PresentationState.Exit;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// A key release skips ahead: during the logo it queues the intro, and during the intro it
        /// exits. In any other state, keys do nothing.
        /// </summary>
        void inputBroadcaster_KeyUpEvent(Key key, SpecialKeys specialKeys)
        {
            lock (this)
            {
                switch (currentState)
                {
                    case PresentationState.PlayingPolluxLogo:
                        currentState = PresentationState.PlayInto;
                        break;
                    case PresentationState.PlayingIntro:
                        currentState = PresentationState.Exit;
                        break;
                }
            }
        }

       
    }
}
