using GoogleMobileAds.Api;
using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 보상형 광고 매니저 - SuperManager 아래에 있어 대기 시간이 재시작 이후에도 이어진다.
	/// </summary>
	public class ADSManager : SingletonDestroyMonoBehaviour<ADSManager>
	{
		public enum CallType
		{
			GetCrystal,
			Continue
		}

		[Header("[광고 호출 타입(자동할당)]")]
		public CallType callType;

		[Header("[광고 대기 중(자동할당)]")]
		public bool isDelayADS;

		[Header("[광고 대기 시간(설정)]")]
		public float delayADSTime;

		[Header("[남은 대기 시간(자동할당)]")]
		public float remainDelayADSTime;

		[Header("[보상형 광고 ID]")]
		public string rewardedAdID = "REWARDED_AD_ID";

		GameObject adsButton;
		RewardedAd rewardedAd;

		void Start()
		{
			LoadRewardedAd();
		}

		void LoadRewardedAd()
		{
			rewardedAd = new RewardedAd(rewardedAdID);
			rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
			rewardedAd.LoadAd(new AdRequest.Builder().Build());
		}

		/// <summary>
		/// 광고 대기 시간 체크
		/// </summary>
		public void CheckADSCoinTime(float deltaTime)
		{
			if (!isDelayADS)
				return;

			remainDelayADSTime -= deltaTime;
			if (remainDelayADSTime <= 0f)
			{
				isDelayADS = false;
			}
		}

		public void SetADSButton(GameObject button)
		{	adsButton = button;	}

		public void ShowGetCoinADS()
		{	rewardedAd.Show();	}

		/// <summary>
		/// 광고 시청 완료 - 호출 타입에 따라 보상
		/// </summary>
		void HandleUserEarnedReward(object sender, Reward reward)
		{
			switch (callType)
			{
			case CallType.GetCrystal:
				DataManager.ins.ADSCrystal(DataManager.ins.GetADSRewardCoin());
				RestartUIManager.ins.DisplayRemainJem();
				adsButton.SetActive(false);
				isDelayADS = true;
				remainDelayADSTime = delayADSTime;
				break;
			case CallType.Continue:
				InGameManager.ins.ContinuePlay();
				break;
			}
			LoadRewardedAd();
		}
	}
}
