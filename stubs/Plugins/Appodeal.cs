// Stand-in for the Appodeal ad plugin: remembers the initialized ad types and records and prints what it shows.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER_TOP = 16;
        public const int REWARDED_VIDEO = 128;

        static int initialized;
        static IRewardedVideoAdListener rewardedListener;
        public static readonly List<int> shown = new List<int>();

        public static void initialize(string appKey, int adTypes) { initialized |= adTypes; }
        public static bool isLoaded(int adTypes) { return (initialized & adTypes) == adTypes; }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }

        /// <summary>Shows the initialized types among those asked; a rewarded video runs to its end.</summary>
        public static bool show(int adTypes)
        {
            int types = adTypes & initialized;
            if (types == 0) return false;
            shown.Add(types);
            UnityEngine.Debug.Log("Ad shown: " + (types == BANNER_TOP ? "banner" : types == INTERSTITIAL ? "interstitial" : types == REWARDED_VIDEO ? "rewarded video" : "types " + types));
            if ((types & REWARDED_VIDEO) != 0 && rewardedListener != null)
            {
                rewardedListener.onRewardedVideoShown();
                rewardedListener.onRewardedVideoFinished(1, "reward");
                rewardedListener.onRewardedVideoClosed();
            }
            return true;
        }

        internal static void Reset() { initialized = 0; rewardedListener = null; shown.Clear(); }
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }
}
