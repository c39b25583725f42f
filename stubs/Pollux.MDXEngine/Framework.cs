// Stands in for the studio engine's Pollux.MDXEngine.Framework: the game window (a Windows Forms
// form) that creates the Direct3D device and runs the game loop. Each frame it advances the game
// time, hands the window's keyboard and mouse to the InputManager and to the current state's
// inputBroadcaster, then calls the current state's Update and Render.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;

namespace Pollux.MDXEngine
{
    /// <summary>Hands a window message (the video graph's notification) to the video player.</summary>
    public delegate void VideoEventHandler(Message msg);

    public class Framework : Form
    {
        public delegate void LoadContent(bool loadAllContent, Device device);

        public delegate void UnloadContent(bool unloadAllContent);

        /// <summary>Raised when the device is created (true) and reset (false), before the states load.</summary>
        public event LoadContent LoadContentEvent;

        /// <summary>Raised when the device is lost (false) and at the end (true), after the states unload.</summary>
        public event UnloadContent UnloadContentEvent;

        /// <summary>Raised with the notification the video graph posts to this window.</summary>
        public event VideoEventHandler VideoEvent;

        private const int WM_GRAPHNOTIFY = 0x407B;
        // The loop waits for the display's refresh, as a device presenting with PresentInterval.One does.
        private const double FrameSeconds = 1.0 / 60.0;

        private readonly GraphicsManager graphicsManager;
        private readonly GameStateManager gameStateManager;
        private readonly InputManager inputManager;
        private readonly GameTime gameTime = new GameTime();
        private readonly Stopwatch clock = new Stopwatch();
        private double lastFrameTime;
        private int pauseTimeCount;
        private int pauseRenderingCount;
        private volatile bool exitRequested;

        public Framework()
        {
            graphicsManager = new GraphicsManager(this);
            gameStateManager = new GameStateManager(graphicsManager);
            inputManager = new InputManager(this);
        }

        public GraphicsManager GraphicsManager
        {
            get { return graphicsManager; }
        }

        public GraphicsManager GraphicsDeviceManager
        {
            get { return graphicsManager; }
        }

        public GameStateManager GameStateManager
        {
            get { return gameStateManager; }
        }

        public InputManager InputManager
        {
            get { return inputManager; }
        }

        public string DemoTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Creates a device for a window of the given size and makes the state current.</summary>
        public void Initialize(bool windowed, int width, int height, string title, IGameState firstState)
        {
            PresentParameters presentParameters = new PresentParameters();
            presentParameters.Windowed = windowed;
            presentParameters.BackBufferWidth = width;
            presentParameters.BackBufferHeight = height;
            presentParameters.BackBufferFormat = Format.X8R8G8B8;
            presentParameters.EnableAutoDepthStencil = true;
            presentParameters.SwapEffect = SwapEffect.Discard;
            presentParameters.DeviceWindow = this;
            DeviceSettings settings = new DeviceSettings();
            settings.PresentParameters = presentParameters;
            Initialize(settings, title, firstState);
        }

        /// <summary>Creates the device the settings describe and makes the state current.</summary>
        public void Initialize(DeviceSettings deviceSettings, string title, IGameState firstState)
        {
            Text = title;
            PresentParameters presentParameters = deviceSettings.PresentParameters;
            ClientSize = new System.Drawing.Size(presentParameters.BackBufferWidth, presentParameters.BackBufferHeight);
            graphicsManager.CreateDevice(deviceSettings);
            Initialize();
            OnLoadContent(true);
            if (firstState != null)
                gameStateManager.PushState(firstState);
        }

        /// <summary>Called once the device exists, before the first state is made current.</summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>Shows the window and runs the game loop until Exit() or the window closes.</summary>
        public void Run()
        {
            Show();
            while (!exitRequested && !IsDisposed)
            {
                double frameStart = clock.Elapsed.TotalSeconds;
                Application.DoEvents();
                if (exitRequested || IsDisposed)
                    break;
                Tick();
                double rest = FrameSeconds - (clock.Elapsed.TotalSeconds - frameStart);
                if (rest > 0)
                    Thread.Sleep((int)(rest * 1000));
            }
            foreach (IGameState state in Reverse(gameStateManager.States))
                state.UnloadGraphicsContent(true);
            OnUnloadContent(true);
            graphicsManager.DisposeDevice();
        }

        /// <summary>
        /// One frame of the loop: advances the game time, hands on the input that came since the
        /// last frame, then calls the current state's Update and Render.
        /// </summary>
        public void Tick()
        {
            if (!clock.IsRunning)
                clock.Start();
            double now = clock.Elapsed.TotalSeconds;
            float elapsed = (float)(now - lastFrameTime);
            lastFrameTime = now;
            if (pauseTimeCount > 0)
                elapsed = 0f;
            gameTime.ElapsedTime = elapsed;
            gameTime.TotalTime += elapsed;

            if (pauseRenderingCount > 0)
                return;
            inputManager.Update(gameStateManager);
            IGameState state = gameStateManager.GetCurrentState();
            if (state != null)
                state.Update(gameTime);
            state = gameStateManager.GetCurrentState();
            if (state != null && !graphicsManager.Suspended)
                state.Render(graphicsManager.Device, gameTime);
        }

        /// <summary>Ends the game loop after the current frame.</summary>
        public void Exit()
        {
            exitRequested = true;
        }

        /// <summary>
        /// Each call with true stops the game time or the frames (input, Update and Render) until
        /// a call with false for the same flag.
        /// </summary>
        public void Pause(bool pauseTime, bool pauseRendering)
        {
            lock (gameTime)
            {
                pauseTimeCount = Math.Max(0, pauseTimeCount + (pauseTime ? 1 : -1));
                pauseRenderingCount = Math.Max(0, pauseRenderingCount + (pauseRendering ? 1 : -1));
            }
        }

        internal void OnLoadContent(bool loadAllContent)
        {
            LoadContent handler = LoadContentEvent;
            if (handler != null) handler(loadAllContent, graphicsManager.Device);
        }

        internal void OnUnloadContent(bool unloadAllContent)
        {
            UnloadContent handler = UnloadContentEvent;
            if (handler != null) handler(unloadAllContent);
        }

        /// <summary>Lets every key, arrows and Tab included, reach the key events.</summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GRAPHNOTIFY)
            {
                VideoEventHandler handler = VideoEvent;
                if (handler != null) handler(m);
            }
            base.WndProc(ref m);
        }

        private static IGameState[] Reverse(IGameState[] states)
        {
            Array.Reverse(states);
            return states;
        }
    }
}
