/*
 * Selects whether a clip plays once or restarts at its end.
 */
namespace Oblato.VideoPlayback
{
    public enum VideoOptions
    {
        SingleRun = 1,
        Repeat = 2,
    }
}
