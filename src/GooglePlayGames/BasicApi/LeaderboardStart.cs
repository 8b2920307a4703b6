namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Defines the start points for when selecting a user-specific score result set.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Load the top scores; Details: Start with the highest rewarded score and work your way down the ranking.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Load the scores around the player's highest score; Details: Start with the player's highest reward score, load the scores above it until holes/frame are full, then load scores below the entry point.
        /// </summary>
        PlayerCentered = 2
    }
}
