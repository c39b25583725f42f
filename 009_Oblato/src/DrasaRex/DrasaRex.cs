/*
 * Runs an 800×600 test window that plays video files through VideoPlayer and draws the current
 * frame on each render. Main hands a TestState to the framework, and TestState creates the player
 * on Initialize, forwards window notifications to it, and maps key releases to play, pause, resume
 * and stop. F1 and F2 start playback on new threads, so every player call, including the texture
 * read in Render, is made under one lock. The player's renderer is built in LoadGraphicsContent,
 * which must run with a full load before a clip can play.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using System.Drawing;
using System.Windows.Forms;
using Oblato.VideoPlayback;
using Microsoft.DirectX.DirectInput;
using System.Threading;

namespace DrasaRex
{
    class program
    {
        public static void Main(string[] args)
        {

            using (Framework framework = new Framework())
            {
                framework.Initialize(true, 800, 600, "Test", new TestState(framework));
                framework.Run();
            }

        }
    }
    class TestState : GameState
    {
        private VideoPlayer player;
        private Framework framework;

        private Sprite sprite;
        private readonly object playerLock = new object();
        public TestState(Framework framework)
        {
            this.framework = framework;

        }

        public override void Initialize()
        {
            player = new VideoPlayer(framework);
            // The framework raises VideoEvent with window messages, and forwarding them lets the
            // player drain its graph events, which is how looping and end of clip are handled.
            framework.VideoEvent += framework_VideoEvent;

            inputBroadcaster.KeyUpEvent += new KeyEvent(inputBroadcaster_KeyUpEvent);
        }

        private void framework_VideoEvent(Message message)
        {
            lock (playerLock)
                player.VideoEvent(message);
        }

        void inputBroadcaster_KeyUpEvent(Key key,SpecialKeys specialKeys)
        {
            switch (key)
            {
                case Key.P:
                    lock (playerLock)
                        player.Pause();
                    break;
                case Key.R:
                    lock (playerLock)
                        player.Unpause();
                    break;
                case Key.F1:
                    // Play runs on its own thread and waits on playerLock while the render or
                    // input thread holds it.
                    Thread th = new Thread(PlayHuman);
                    th.Start();
                    break;
                case Key.F2:
                    Thread th2 = new Thread(PlayTrailer);
                    th2.Start();
                    break;
                case Key.S:
                    lock (playerLock)
                        player.Stop();

                    break;

            }
        }

        public void PlayHuman()
        {
            lock (playerLock)
                player.Play("human.wmv",VideoOptions.Repeat);
        }

        public void PlayTrailer()
        {
            lock (playerLock)
                player.Play("polluxfilm.wmv", VideoOptions.SingleRun);
        }
       
        public override void LoadGraphicsContent(bool loadAllContent, Microsoft.DirectX.Direct3D.Device device)
        {
            // The player goes first so that, on a full load, its renderer is built with this
            // device; on a reset only the sprite is restored.
            player.LoadGraphicsContent(device, loadAllContent);

            if (loadAllContent)
            {
                sprite = new Microsoft.DirectX.Direct3D.Sprite(device);
            }
            else
            {
                sprite.OnResetDevice();
            }
        }

        public override void Render(Microsoft.DirectX.Direct3D.Device device, GameTime gameTime)
        {
            Random r = new Random();
            

            // The target is cleared to a new random colour every frame, which shows wherever the
            // video texture does not cover the window.
            device.Clear(ClearFlags.Target, Color.FromArgb(255, r.Next(256),r.Next(256),r.Next(256)).ToArgb(), 1, 0);

            device.BeginScene();
            // The lock spans the texture check and the draw, so a worker thread cannot stop or
            // replace the graph between them; Texture is null unless the player is playing or
            // paused.
            lock (playerLock)
            if (player.Texture != null)
            {
                sprite.Begin(SpriteFlags.None);
                sprite.Draw2D(player.Texture, new
                      PointF(0, 0), 0, new
                      PointF(0, 0), Color.White.ToArgb());
                sprite.End();
            }
            device.EndScene();
            device.Present();
        }

        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            player.UnloadGraphicsContent(unloadAllContent);
            // Unloading stops any playback before the sprite releases its device resources.
            sprite.OnLostDevice();
        }

        public override void Update(GameTime gameTime)
        {

        }

    }
}
