namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility of an event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Event is hidden.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Event is visible.
        /// </summary>
        Revealed = 2,
    }
}
