// Stand-in for the Facebook SDK's app events (not the service): each event is printed with its
// parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        /// <summary>
        /// Unlike the SDK, which throws until FB.Init has loaded it, this stub prints at once.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Console.WriteLine("FB event " + logEvent + (valueToSum == null ? "" : " " + valueToSum) + Describe(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Console.WriteLine("FB purchase " + logPurchase + " " + currency + Describe(parameters));
        }

        static string Describe(Dictionary<string, object> parameters)
        {
            return parameters == null ? "" : " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}";
        }
    }
}
