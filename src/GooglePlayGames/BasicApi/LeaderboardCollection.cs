namespace GooglePlayGames.BasicApi {

  /// <summary> Constants defining what collection type is used. </summary>
  public enum LeaderboardCollection {
    /// <summary>
    /// Values start at 1, so default(LeaderboardCollection), which is 0, names no collection.
    /// </summary>
    Public = 1,
    Social = 2,
  }
}
