namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum describing video quality levels.  These levels will generally
    /// map to resolution within the video API.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// SD level.  Typically corresponds to 360p.
        /// </summary>
        SD = 0,

        /// <summary>
        /// HD level.  Typically correponds to 720p.
        /// </summary>
        HD = 1,

        /// <summary>
        /// XHD level. Typically corresponds to 1080p.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// Full HD level.  Typically corresponds to 1440p.
        /// </summary>
        FullHD = 3,
    }
}
