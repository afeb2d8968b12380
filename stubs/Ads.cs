// Stand-in for the ad service SDK that ADSManager and AdMobManager call (see README.md): an
// interstitial "shows" by printing; a rewarded ad prints that it showed and reports it watched
// to the end on a later frame, never inside the call that shows it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("[ads] interstitial " + adUnitId + " shown");
        }
    }

    public class RewardedAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<Reward> OnUserEarnedReward;
        public RewardedAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("[ads] rewarded " + adUnitId + " shown");
            Engine.nextFrame.Add(() => OnUserEarnedReward?.Invoke(this, new Reward()));
        }
    }
}
