namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum describing the capture modes supported by the video API.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// File capture mode.  This mode saves video captures to disk.
        /// </summary>
        File = 0,

        /// <summary>
        /// Stream capture mode.  This mode does not save video
        /// captures to disk, but does allow for callbacks for each
        /// encoded video frame.
        /// </summary>
        Stream = 1,
    }
}
