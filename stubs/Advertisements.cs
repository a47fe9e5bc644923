// Stand-in for the ad service (UnityEngine.Advertisements): shows no ad; it keeps the game id and the last ad asked
// for, and reports Finished to a callback once initialized with a game id, Failed before that.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static string gameId, shown;
        public static bool testMode;
        public static bool isInitialized => gameId != null;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
        }

        public static bool IsReady() => isInitialized;

        public static void Show() => Show("default", null);

        public static void Show(string placementId, ShowOptions options)
        {
            shown = placementId;
            options?.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
