// Stand-in for the Chartboost ad SDK: no ad is fetched or shown. Caching succeeds at once, showing
// a cached ad writes a log line, and a rewarded video reports its completion through
// didCompleteRewardedVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), videos = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location)) return;
            Debug.Log("Chartboost: interstitial shown at " + location);
        }

        public static bool hasRewardedVideo(CBLocation location) => videos.Contains(location);
        public static void cacheRewardedVideo(CBLocation location) => videos.Add(location);

        public static void showRewardedVideo(CBLocation location)
        {
            if (!videos.Remove(location)) return;
            Debug.Log("Chartboost: rewarded video shown at " + location);
            didCompleteRewardedVideo?.Invoke(location, 1);
        }
    }
}
