namespace Oblato.VideoPlayback
{
    /// <summary>
    /// A player starts out NotInitialized and does not return to it once it leaves.
    /// </summary>
    public enum VideoState
    {
        Stopped,
        Paused,
        Playing,
        NotInitialized,
        /// <summary>The clip ran to its end (a single run); Stop or Play leave it.</summary>
        Finished
    }
}
