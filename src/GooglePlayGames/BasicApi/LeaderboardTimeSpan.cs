namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard time span.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Daily.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Weekly.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// All time.
        /// </summary>
        AllTime = 3
    }
}
