using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Oblato.VideoPlayback;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.Video
{
    // The player joined as the game joins it (DXresources): made on the framework window, fed the
    // framework's video events, loaded with the framework's device.
    public class VideoPlayerTests : IDisposable
    {
        readonly Framework framework = new Framework();
        readonly VideoPlayer player;
        readonly string clip = Path.Combine(Path.GetTempPath(), "video-test-" + Guid.NewGuid().ToString("N") + ".wmv");
        int videoEvents;

        public VideoPlayerTests()
        {
            File.WriteAllBytes(clip, new byte[0]);
            framework.Initialize(true, 320, 240, "Video", null);
            player = new VideoPlayer(framework);
            framework.VideoEvent += player.VideoEvent;
            framework.VideoEvent += delegate { videoEvents++; };
            player.LoadGraphicsContent(framework.GraphicsManager.Device, true);
        }

        public void Dispose()
        {
            player.UnloadGraphicsContent(true);
            framework.Dispose();
            File.Delete(clip);
        }

        // Pumps the window's messages until the condition holds or the bounded wait runs out.
        bool PumpUntil(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return condition();
        }

        // Job: Play a file -> Playing, and the texture the game draws is the allocator's, made to the
        // size the renderer asked for (kept while paused).
        [Fact]
        public void Play_IsPlayingAndHandsOnTheAllocatorsTexture()
        {
            player.Play(clip, VideoOptions.SingleRun);

            Assert.Equal(VideoState.Playing, player.State);
            Microsoft.DirectX.Direct3D.Texture texture = player.Texture;
            Assert.NotNull(texture);
            Assert.Equal(DirectShowLib.VideoMixingRenderer9.ClipWidth, texture.GetLevelDescription(0).Width);
            player.Pause();
            Assert.Same(texture, player.Texture);
        }

        // Job: the graph's completion, delivered through the framework's video event, finishes a
        // single run.
        [Fact]
        public void Completion_FinishesASingleRun()
        {
            player.Play(clip, VideoOptions.SingleRun);

            Assert.True(PumpUntil(() => player.State == VideoState.Finished, 5));
            Assert.Null(player.Texture);
        }

        // Job: with Repeat the completion restarts the clip: it keeps playing and completes again.
        [Fact]
        public void Completion_RestartsARepeat()
        {
            player.Play(clip, VideoOptions.Repeat);

            Assert.True(PumpUntil(() => videoEvents >= 2, 7));
            Assert.Equal(VideoState.Playing, player.State);
        }

        // Job: Pause, Resume (Unpause) and Stop move the state as named; a paused clip stops too.
        [Fact]
        public void PauseResumeStop_MoveTheState()
        {
            player.Play(clip, VideoOptions.SingleRun);

            player.Pause();
            Assert.Equal(VideoState.Paused, player.State);
            player.Unpause();
            Assert.Equal(VideoState.Playing, player.State);
            player.Pause();
            player.Stop();
            Assert.Equal(VideoState.Stopped, player.State);
        }

        // Job: P or R with no clip playing (none played yet, or stopped) leaves the player as it is.
        [Fact]
        public void PauseResume_WithNoClipPlayingLeaveTheState()
        {
            player.Pause();
            player.Unpause();
            Assert.Equal(VideoState.NotInitialized, player.State);

            player.Play(clip, VideoOptions.SingleRun);
            player.Stop();
            player.Pause();
            Assert.Equal(VideoState.Stopped, player.State);
            Assert.Null(player.Texture);
        }

        // Job: a missing file fails as the code expects (Stopped, nothing thrown), and the player
        // still plays the next file.
        [Fact]
        public void MissingFile_StopsAndLeavesThePlayerUsable()
        {
            player.Play(clip + ".missing", VideoOptions.SingleRun);
            Assert.Equal(VideoState.Stopped, player.State);

            player.Play(clip, VideoOptions.SingleRun);
            Assert.Equal(VideoState.Playing, player.State);
            Assert.NotNull(player.Texture);
        }
    }
}
