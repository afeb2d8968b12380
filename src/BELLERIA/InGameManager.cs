using UnityEngine;
using System.Collections;

namespace BELLERIA
{
	/// <summary>
	/// 인 게임 매니저 - Ins
	/// </summary>
	public class InGameManager : SingletonDestroyMonoBehaviour<InGameManager>
	{
		//======================================================
		//      변수 선언
		//======================================================
		#region - UI 리스트
		[Header("[UI 리스트]")]
		public GameObject UI;
		#endregion
		#region - AI 설정
		[Header("[플레이어 AI]")]
		public CharacterAI characterAI;
		#endregion
		#region - 일시정지 여부
		[Header("[일시정지 여부(자동할당)]")]
		public bool isPause;
		#endregion

		//======================================================
		//      (1) 초기화
		//======================================================
		#region - 초기화
		private void Awake()
		{
			//구조물 뷰-모든 UI를 보이게 하도록 하여 모든 UI메니저를 불러온다.
			UI.SetActive(true);
		}

		/// <summary>
		/// Runs on every scene load. It applies the ball material and resets the hell timer and
		/// revive count before choosing between the start screen and immediate play.
		/// </summary>
		private void Start()
		{
			characterAI.SetPlayerMaterial(DataManager.ins.CurrentUsedBallNum());

			DataManager.ins.SetHellTime();
			DataManager.ins.ResetReviveCount();

			// The flag is static, so it survives the reload in ReStartScene. Clearing it here
			// means only a load that sets it true shows the start screen.
			if (InGameInfo.isPlayStartUI)
			{
				//스타트 화면을 재생
				InGameInfo.isPlayStartUI = false;

				//플레이어 멈추기
				characterAI.SetPlayer(false, false, false);

				//각각 UI 활성화
				StartUIManager.ins.gameObject.SetActive(true);
				//배틀 메니저는 시작 연출이 끝난 상황에서 보이기
				CameraManager.ins.ActiveCam(false, true);

				//숨기는 연출을 피하기 위해 SetPlayer 아래 코드
				DataManager.ins.BuyBall(BallNum.Ball_1);

				// Awake switched the whole UI root on, so every panel that should stay hidden must
				// be switched off here.
				BattleUIManager.ins.gameObject.SetActive(false);
				RestartUIManager.ins.gameObject.SetActive(false);
				PauseUIManager.ins.gameObject.SetActive(false);
				ShopUIManager.ins.gameObject.SetActive(false);
				ContinueUIManager.ins.gameObject.SetActive(false);
			}
			else
			{
				//플레이어 활성화 및 플레이-TouchAction 컨트롤러
				SetInitPlay(false);
				characterAI.SetPlayer(true, true, true);

				StartUIManager.ins.gameObject.SetActive(false);
				CameraManager.ins.ActiveCam(true, false);

				//배틀 메니저는 게임이 시작되면 활성화
				BattleUIManager.ins.gameObject.SetActive(true);

				RestartUIManager.ins.gameObject.SetActive(false);
				PauseUIManager.ins.gameObject.SetActive(false);
				ShopUIManager.ins.gameObject.SetActive(false);
				ContinueUIManager.ins.gameObject.SetActive(false);
			}
		}
		#endregion

		/// <summary>
		/// Both timers advance with scaled time, so they stop while Pause holds timeScale at 0.
		/// </summary>
		private void Update()
		{
			DataManager.ins.CheckHellTime(Time.deltaTime);
			ADSManager.ins.CheckADSCoinTime(Time.deltaTime);
		}


		//======================================================
		//      (2) 게임 상태 관련 함수
		//======================================================
		#region - 플레이어 죽음-레드라인
		/// <summary>
		/// 플레이어 죽음-레드라인에 의한 죽음
		/// </summary>
		public void PlayerDie()
		{
			// One revive per run: the continue popup appears only while the revive count is below
			// 1, otherwise the restart popup appears.
			characterAI.SetPlayer(false, false, false);

			StartUIManager.ins.gameObject.SetActive(false);

			//남은 시간 멈추기
			DataManager.ins.SetPauseHellTime(true);

			//시작화면 - 팝업
			if (DataManager.ins.GetReviveCount() < 1)
			{
				//이어하기를 제공
				ContinueUIManager.ins.ActiveAnimator(true);
				ContinueUIManager.ins.gameObject.SetActive(true);
			}
			else
			{
				RestartUIManager.ins.ActiveUIAnimation(true);
				RestartUIManager.ins.gameObject.SetActive(true);
			}

			CameraManager.ins.ActiveCam(true, false);
			PauseUIManager.ins.gameObject.SetActive(false);

			//배틀 UIManager - 블록을 삭제시킨다.
			StartCoroutine(PlayerDieEvent());
		}
		/// <summary>
		/// 플레이어 죽음 처리
		/// </summary>
		/// <returns></returns>
		IEnumerator PlayerDieEvent()
		{
			// Scaled time, so the ad and the battle UI hiding happen one game second after death.
			yield return new WaitForSeconds(1.0f);

			if (DataManager.ins.GetRemoveADS() == false)
			{
				//광고 노출(광고 제거 버전 제외)
				AdMobManager.ins.ShowInterstitialAd();
			}

			BattleUIManager.ins.gameObject.SetActive(false);
		}
		#endregion

		#region - 부활
		public void RevivePlayer()
		{
			// true keeps GroundManager from resetting, so a revived player continues on the
			// current ground while the hell timer restarts.
			SetInitPlay(true);
			characterAI.SetPlayer(true, true, true);

			StartUIManager.ins.gameObject.SetActive(false);
            ContinueUIManager.ins.ActiveAnimator(false);
            ContinueUIManager.ins.gameObject.SetActive(false);
            CameraManager.ins.ActiveCam(true, false);
            PauseUIManager.ins.gameObject.SetActive(false);
        }
        #endregion

        #region - 일시정지
        public void Pause()
        {
            //장애물 전부 멈추기
            isPause = true;

            StartUIManager.ins.gameObject.SetActive(false);
            RestartUIManager.ins.gameObject.SetActive(false);
            PauseUIManager.ins.gameObject.SetActive(true);

            //남은 시간 멈추기
            DataManager.ins.SetPauseHellTime(true);

            // Freezes physics and scaled-time waits. PauseReleas must set it back to 1.
            Time.timeScale = 0;
        }
        #endregion

        #region - 일시정지 해제
        public void PauseReleas()
        {
            isPause = false;

            StartUIManager.ins.gameObject.SetActive(false);
            RestartUIManager.ins.gameObject.SetActive(false);
            PauseUIManager.ins.gameObject.SetActive(false);

            //남은 시간 다시 진행
            DataManager.ins.SetPauseHellTime(false);

            Time.timeScale = 1;
        }
        #endregion

        #region - 시작 화면에서 시작
        public void StartGame()
		{
			//화면을 시작하는 함수
			StartCoroutine(StartEvent());
		}
		#endregion

		#region - 시작 화면
		/// <summary>
		/// start 전용 연출 함수
		/// </summary>
		public IEnumerator StartEvent()
		{
			//사운드 플레이
			SoundManager.ins.PlayStartSound();

			//스타트 연출 - 하늘 색 변하기
			SkyEffectManager.ins.SetStartEvent();

			//스타트 UI - 사라지기
			StartUIManager.ins.anim.SetTrigger("StartGame");

            yield return new WaitForSeconds(2.0f);

			//스타트 연출 초기 화
			SkyEffectManager.ins.SetInitEvent();

			// The ground and timer reset only after the 2 second start animation, just before the
			// player is enabled.
			SetInitPlay(false);
			characterAI.SetPlayer(true, true, true);

			//배틀 UI - 나타나기
			BattleUIManager.ins.gameObject.SetActive(true);
			CameraManager.ins.ActiveCam(true, false);
		}
		#endregion

		//======================================================
		//      (3) function Func
		//======================================================
		#region - 씬 새로 고침함수

		/// <summary>
		/// 씬 새로 고침함수
		/// </summary>
		public void ReStartScene(bool isPlayStartUI = false)
		{
			//강제 초기화 값
			InGameInfo.isPlayStartUI = isPlayStartUI;

			//부활 관련 수치 초기화
			DataManager.ins.ResetReviveCount();

			// Reloads the same scene by name. Only static state such as InGameInfo.isPlayStartUI
			// carries across.
			UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}
		#endregion

		#region - 계속 진행 재시작

		/// <summary>
		/// 계속 진행 재시작
		/// </summary>
		public void ContinuePlay()
		{
			// Raising the revive count makes the next PlayerDie go straight to the restart popup.
			BattleUIManager.ins.gameObject.SetActive(true);

			//캐릭터 - Revive 관련 설정
			characterAI.Revive();

			//부활 카운트 추가
			DataManager.ins.IncreaseRevivedCount();
		}

		#endregion

		#region - 초기화 메서드
		/// <summary>
		/// Always restarts the hell timer unpaused. The ground is reset only for a new run, not for
		/// a revive.
		/// </summary>
		public void SetInitPlay(bool isRevive = false)
		{
			//남은 시간 초기화
			DataManager.ins.SetHellTime();
			DataManager.ins.SetPauseHellTime(false);

			//배경 초기화-리스폰 타일 디스트로이
			if (isRevive == false)
			{
				GroundManager.ins.SetInitEvent();
			}
		}
		#endregion
	}

	/// <summary>
	/// 인 게임 상황 설정 변수
	/// </summary>
	public static class InGameInfo
	{
		/// <summary>
		/// 스타트 화면 나타내기
		/// </summary>
		public static bool isPlayStartUI = true;
	}
}
