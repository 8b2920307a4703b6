namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum describing state transitions in the capture overlay.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Shown state.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Started state.
        /// </summary>
        Started = 2,

        /// <summary>
        /// Stopped state.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// Dismissed state.
        /// </summary>
        Dismissed = 4,
    }
}
