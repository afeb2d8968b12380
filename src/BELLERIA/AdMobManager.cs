using GoogleMobileAds.Api;
using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 전면 광고 매니저
	/// </summary>
	public class AdMobManager : SingletonDestroyMonoBehaviour<AdMobManager>
	{
		[Header("[전면 광고 ID]")]
		public string interstitialAdID = "INTERSTITIAL_AD_ID";

		InterstitialAd interstitialAd;

		void Start()
		{
			LoadInterstitialAd();
		}

		void LoadInterstitialAd()
		{
			interstitialAd = new InterstitialAd(interstitialAdID);
			interstitialAd.LoadAd(new AdRequest.Builder().Build());
		}

		public void ShowInterstitialAd()
		{
			if (interstitialAd.IsLoaded())
			{
				interstitialAd.Show();
				LoadInterstitialAd();
			}
		}
	}
}
