// Stand-in for the Chartboost ad SDK (ChartboostSDK): an ad service. It shows no ads; it keeps what was cached and the
// consent given, and a shown ad raises the SDK's events: the display one now, the rest when the host closes the ad.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation GameOver = new CBLocation();

        private CBLocation()
        {
        }
    }

    public enum CBPIDataUseConsent
    {
        Unknown,
        YesBehavioral,
        NoBehavioral
    }

    public static class Chartboost
    {
        public static event Action<CBLocation> willDisplayVideo;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        // Host side: what was cached, the consent given, the ad on screen, and the reward a completed rewarded
        // video pays (set by the host or a test).
        public static readonly HashSet<CBLocation> CachedInterstitials = new HashSet<CBLocation>();
        public static readonly HashSet<CBLocation> CachedRewardedVideos = new HashSet<CBLocation>();
        public static CBPIDataUseConsent PIDataUseConsent = CBPIDataUseConsent.Unknown;
        public static int RewardedVideoReward;
        public static CBLocation ShownLocation { get; private set; }
        public static bool IsShownAdRewarded { get; private set; }

        public static void cacheInterstitial(CBLocation location)
        {
            CachedInterstitials.Add(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            CachedRewardedVideos.Add(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return CachedRewardedVideos.Contains(location);
        }

        public static void setPIDataUseConsent(CBPIDataUseConsent consent)
        {
            PIDataUseConsent = consent;
        }

        public static void showInterstitial(CBLocation location)
        {
            Show(location, false);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Show(location, true);
        }

        private static void Show(CBLocation location, bool isRewarded)
        {
            ShownLocation = location;
            IsShownAdRewarded = isRewarded;
            willDisplayVideo?.Invoke(location);
        }

        /// <summary>
        /// Host side: the player closes the shown ad. A rewarded video completes with RewardedVideoReward
        /// first; then the ad is dismissed.
        /// </summary>
        public static void CloseAd()
        {
            var location = ShownLocation;
            ShownLocation = null;
            if (IsShownAdRewarded)
            {
                didCompleteRewardedVideo?.Invoke(location, RewardedVideoReward);
                didDismissRewardedVideo?.Invoke(location);
            }
            else
            {
                didDismissInterstitial?.Invoke(location);
            }
        }
    }
}
