using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	public class RestartUIManager : SingletonDestroyMonoBehaviour<RestartUIManager>
	{
		[Header("[사운드 버튼 이미지]")]
		public Image soundButtomImage;
		[Header("[사운드 버튼 이미지]")]
		public Sprite soundOn;
		public Sprite soundOff;

		[Space]
		[Header("[남은 젬 개수]")]
		public Text jemRemainCount;

		[Header("[현재 젬 개수]")]
		public Text JemCurrentCount;

		[Header("[베스트 젬 개수]")]
		public Text JemBestCount;


		[Header("[광고 제거]")]
		public GameObject noADSButton;

		[Space]
		[Header("[광고 코인 터치 여부(재실행시 초기화됨)(자동할당)]")]
		public bool isActiveADS = false;

		[Header("[광고 코인 획득]")]
		public GameObject EarnCoinButton;

		[Header("[광고 코인 텍스트]")]
		public Text EarnCoinText;

		[Space]
		[Header("[스코어]")]
		public Text scoreText;

		[Header("[최고점수]")]
		public Text bestScoreText;
		

		[Header("[볼 셀렉트 패널]")]
		public BallSelectPanel ballSelectPanel;

		[Space]
		[Header("[리뷰 1차 팝업]")]
		public GameObject ReviewPopUp01;

		[Header("[리뷰 2차 팝업]")]
		public GameObject ReviewPopUp02;

		[Space]
		[Header("[다국어 관련]")]
		public Text StoreText;
		public Text EainCoinText;
		public Text EnjoyGameText;
		public Text EnjoyGameNoText;
		public Text EnjoyGameYesText;
		public Text ReviewText;
		public Text ReviewNoText;
		public Text ReviewYesText;
		
		Animator animator;
		void Start() 
		{
			StoreText.text = MultilinguaManager.ins.currentLngContents.StoreText;
			EainCoinText.text = "+ " + DataManager.ins.GetADSRewardCoin()+"\n"+MultilinguaManager.ins.currentLngContents.EainCoinText;

			EnjoyGameText.text = MultilinguaManager.ins.currentLngContents.EnjoyGameText;
			EnjoyGameNoText.text = MultilinguaManager.ins.currentLngContents.EnjoyGameNoText;
			EnjoyGameYesText.text = MultilinguaManager.ins.currentLngContents.EnjoyGameYesText;

			ReviewText.text = MultilinguaManager.ins.currentLngContents.ReviewText;
			ReviewNoText.text = MultilinguaManager.ins.currentLngContents.ReviewNoText;
			ReviewYesText.text = MultilinguaManager.ins.currentLngContents.ReviewYesText;
		}
		public void OnEnable()
		{	
			animator = GetComponent<Animator>();
			
			jemRemainCount.text = DataManager.ins.GetRemainCrystal().ToString();				// 남은 젬 갯수 표시
			JemCurrentCount.text = DataManager.ins.GetCurrentJem().ToString();					// 현재 젬 갯수 표시
			JemBestCount.text = DataManager.ins.SetBestJem().ToString();						// 베스트 젬 갯수 표시
			
			scoreText.text = MultilinguaManager.ins.currentLngContents.Score;	
			bestScoreText.text = MultilinguaManager.ins.currentLngContents.BestScore;

			if(!DataManager.ins.IsSoundOff())	{ soundButtomImage.sprite = soundOn; }				// 사운드 활성화
			else  								{ soundButtomImage.sprite = soundOff;}				// 사운드 비활성화

			SetADSButton();
			
			// ADS 띄우기
			if(!ADSManager.ins.isDelayADS && !isActiveADS)
			{
				EarnCoinButton.SetActive(true);
				ADSManager.ins.SetADSButton(EarnCoinButton);
			}
			else { EarnCoinButton.SetActive(false); }

			// 점수 보고
			SocialManager.ins.ReportScore(DataManager.ins.SetBestJem());
		}
		public void InitReviewPopUp()
		{
			ReviewPopUp01.SetActive(false);
			ReviewPopUp02.SetActive(false);
		}
		public bool SetReviewPopUp()	
		{ 
			if(!DataManager.ins.IsPopUpReviewWindow() && DataManager.ins.GetRestartCount() > DataManager.ins.GetNeedReviewPopUpCount())
			{
				ReviewPopUp01.SetActive(true);
				DataManager.ins.SetReviewPopUpWindow();
				return true;
			}
			return false;
		}
		public void TouchADSEarnCoint()
		{	
			isActiveADS = true;
			ADSManager.ins.ShowGetCoinADS(); ADSManager.ins.callType = ADSManager.CallType.GetCrystal;	// 광고 설정 및 실행		
		}
		public void DisplayRemainJem()									
		{	jemRemainCount.text = DataManager.ins.GetRemainCrystal().ToString();	}	// 남은 젬 갯수 표시																
		public void TouchPlayButton()												// 플레이 버튼 터치
		{ 
			DataManager.ins.CurrentGameCrystal = 0;
			isActiveADS = false;
			if(!SetReviewPopUp())
				RestartGame(false);
		}	
		public void RestartGame(bool isPlayStartUI)									// 게임 재시작
		{	SoundManager.ins.PlayButtonSound();										// 버튼 사운드 출력
			DataManager.ins.SetRestartCount(1);
			
			DataManager.ins.UpdateSelectBall(ballSelectPanel.horizontalScrollSnap._currentPage);
											// 볼 셀렉트 완료
			InGameManager.ins.ReStartScene(isPlayStartUI);						// 인게임매니저 스타트함수 재시작
			SocialManager.ins.SetAchRestartGame(DataManager.ins.GetRestartCount());
		}
		public void SoundOnOff()
		{
			if(DataManager.ins.IsSoundOff())			// 사운드가 꺼져있는 경우
			{
				Debug.LogWarning("사운드 활성화");
				DataManager.ins.SetSoundOff(false);
				soundButtomImage.sprite = soundOn;	
				SoundManager.ins.SetBGM(true);
			}
			else										// 사운드가 켜져있는 경우
			{
				Debug.LogWarning("사운드 비활성화");
				DataManager.ins.SetSoundOff(true);
				soundButtomImage.sprite = soundOff;
				SoundManager.ins.SetBGM(false);
			}
		}
		public void ActiveShopUI()
		{
			SoundManager.ins.PlayButtonSound();
			gameObject.SetActive(false);					// 현재 인터페이스 비활성화
			ShopUIManager.ins.gameObject.SetActive(true);	// 상점 인터페이스 활성화
		}
		public void ActiveUIAnimation(bool isActive)										// 애니메이션 활성화
		{	animator.enabled = isActive;	}
		public void BuyRemoveADS()
		{	InAppManager.ins.BuyRemoveADS();	}

		public void SetADSButton()
		{
			if(DataManager.ins.GetRemoveADS())
				noADSButton.SetActive(false);
			else
				noADSButton.SetActive(true);
		}

		// 구글 업적 , 리더보드
		public void ShowAchievementUI() {	SocialManager.ins.ShowAchievementUI();	}
		public void ShowLeaderboardUI() {	SocialManager.ins.ShowLeaderboardUI();	}

		// 평가 유도창
		public void TouchReviewPopUp01Yes()
		{
			ReviewPopUp01.SetActive(false);
			ReviewPopUp02.SetActive(true);
		}
		public void TouchReviewPopUp02Yes()
		{
			ReviewPopUp01.SetActive(false);
			ReviewPopUp02.SetActive(false);
			
			#if UNITY_ANDROID
				Application.OpenURL("market://details?id=com.dravitix.swiperolling");
			#elif UNITY_IPHONE
				Application.OpenURL("itms-apps://itunes.apple.com/app/id1557382123");
			#endif
		}
		public void TouchReviewPopUp01No() { ReviewPopUp01.SetActive(false); ReviewPopUp02.SetActive(false);}
		public void TouchReviewPopUp02No() { ReviewPopUp01.SetActive(false); ReviewPopUp02.SetActive(false);}
	}
}
