// Stands in for the studio engine's Pollux.MDXEngine.GameTime: the seconds since the last frame
// (callers may shorten it for the rest of the frame) and since the start.
namespace Pollux.MDXEngine
{
    public class GameTime
    {
        public float ElapsedTime { get; set; }

        public float TotalTime { get; internal set; }
    }
}
