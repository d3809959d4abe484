// Stand-in for the Unity Ads service (not the service): like the service it answers initialization
// later, on the next frame; it always has an ad unless a test says none is loaded, and a shown
// rewarded video always plays to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// The frame of the first Initialize call, -1 before it.
        /// </summary>
        internal static int initializeFrame = -1;

        public static bool isInitialized => initializeFrame >= 0 && EngineHost.frame > initializeFrame;

        /// <summary>
        /// Set by tests only: no ad is loaded, so none is ready.
        /// </summary>
        internal static bool noAdLoaded;

        public static void Initialize(string gameId, bool testMode)
        {
            if (initializeFrame < 0)
            {
                initializeFrame = EngineHost.frame;
            }
        }

        public static bool IsReady()
        {
            return isInitialized && !noAdLoaded;
        }

        public static bool IsReady(string placementId)
        {
            return IsReady();
        }

        public static void Show()
        {
            Console.WriteLine("Ad shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad shown: " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
