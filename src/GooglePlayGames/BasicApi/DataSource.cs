namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source where the data was loaded from when callback is called.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Data is read from cache and/or network depending on existence/staleness of cached data.
        /// Use this value when cached data is acceptable (for example, to minimize bandwidth usage
        /// or when the data source rarely changes).
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Data is read from the network only.
        /// Use this value when you must have fresh data.
        /// </summary>
        ReadNetworkOnly,
    }
}
