// Stand-in for the Google Play Games plug-in (not the service): a local stand-in player signs in,
// each board keeps the signed-in player's best score, and the leaderboard UI prints the boards.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    // Bare declarations that the plug-in's interface files name.
    public class PlayerStats { }
    public class CommonStatusCodes { }
    public class ResponseStatus { }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        readonly LocalUser user = new LocalUser();
        /// <summary>Best score per board.</summary>
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        /// <summary>
        /// The configuration is ignored; each call replaces Instance with a fresh platform that has
        /// no scores and no one signed in.
        /// </summary>
        public static PlayGamesPlatform InitializeInstance(PlayGamesClientConfiguration config)
        {
            Instance = new PlayGamesPlatform();
            return Instance;
        }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null) InitializeInstance(new PlayGamesClientConfiguration());
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            // Scores are kept only in this object's memory for the run, and only a higher score
            // replaces a board's best.
            if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            if (!user.authenticated)
            {
                Console.WriteLine("Leaderboards: nobody signed in");
                return;
            }
            foreach (KeyValuePair<string, long> board in scores)
                Console.WriteLine("Leaderboard " + board.Key + ": " + user.userName + " " + board.Value);
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public string userName { get { return authenticated ? "Player" : ""; } }

            /// <summary>
            /// Sign-in here always succeeds at once with no prompt, which the plug-in does not
            /// promise.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}

// Bare declarations for the namespaces and types that the plug-in's interface files name.
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } }
namespace GooglePlayGames.BasicApi.SavedGame { internal class SavedGameNamespace { } }
namespace GooglePlayGames.Native { public class PlatformConfiguration { } }
namespace GooglePlayGames.Native.Cwrapper { internal class CwrapperNamespace { } }
namespace GooglePlayGames.Native.PInvoke { internal class PInvokeNamespace { } }
namespace GooglePlayGames.OurUtils { public class TokenClient { } }
