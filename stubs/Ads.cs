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

    /// <summary>One ad unit: loaded once, shown once, by printing.</summary>
    public abstract class Ad
    {
        readonly string adUnitId;
        bool loaded;
        protected Ad(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("[ads] " + GetType().Name + " " + adUnitId + " shown");
            Shown();
        }
        protected virtual void Shown() { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
    }

    public class RewardedAd : Ad
    {
        public event EventHandler<Reward> OnUserEarnedReward;
        public RewardedAd(string adUnitId) : base(adUnitId) { }
        protected override void Shown() { Engine.Later(() => OnUserEarnedReward?.Invoke(this, new Reward())); }
    }
}
