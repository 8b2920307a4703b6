namespace GooglePlayGames
{
    using System;
    using System.Linq;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Events;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Native;
    using GooglePlayGames.Native.Cwrapper;
    using GooglePlayGames.Native.PInvoke;
    using GooglePlayGames.OurUtils;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    /// <summary>Abstract interface for the implementation of all functionality behind the PlayGamesPlatform. </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Creates the platform configuration for Android.
        /// </summary>
        /// <returns>A class representing the platform configuration.</returns>
        /// <param name="clientConfig">The playgames configuration for the client.</param>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// Creates a token client.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="reset">If set to <c>true</c> reset.</param>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Requests information from the game service.
        /// </summary>
        /// <param name="callback">The callback called from Play Games with the results .</param>
        /// <param name="apiClientPtr">A pointer to a game services object with an active connection.</param>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Sets the gravity for popups.
        /// 
        /// Android specific.
        /// </summary>
        /// <param name="gravity">The gravity to position popups with.</param>
        /// <param name="apiClient">A pointer to the games services object </param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    /// <summary>
    /// Progress is a double. The callback receives true or false for the report's outcome.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
