/*
 * Drives the continue popup. Start fills the four label texts from MultilinguaManager's current
 * language contents and the price from DataManager. The three buttons either spend crystals, start
 * an ad, or hand over to the restart screen. The Animator is fetched in OnEnable, so
 * ActiveAnimator needs the object to have been enabled at least once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	/// <summary>
	/// 이어하기 UI 매니저 - 첫 번째 죽음 이후 팝업
	/// </summary>
	public class ContinueUIManager : SingletonDestroyMonoBehaviour<ContinueUIManager>
	{
		[Header("[이어하기 가격]")]
		public Text priceText;

		[Space]
		[Header("[다국어 관련]")]
		public Text ContinueTitleText;
		public Text CrystalUseText;
		public Text ViewADSText;
		public Text RestartText;

		Animator animator;
		void Start()
		{
			ContinueTitleText.text = MultilinguaManager.ins.currentLngContents.ContinueTitleText;
			CrystalUseText.text = MultilinguaManager.ins.currentLngContents.CrystalUseText;
			ViewADSText.text = MultilinguaManager.ins.currentLngContents.ViewADSText;
			RestartText.text = MultilinguaManager.ins.currentLngContents.RestartText;

			// The price is read only once, in Start, so a later change to GetContinueCrystalCount
			// is not shown until the component starts again.
			priceText.text = DataManager.ins.GetContinueCrystalCount().ToString();
		}
		public void OnEnable()
		{	animator = GetComponent<Animator>();	}
		public void ActiveAnimator(bool isActive)										// 애니메이션 활성화
		{	animator.enabled = isActive;	}
		public void TouchContinueCrystal()												// 크리스탈로 이어하기
		{
			SoundManager.ins.PlayButtonSound();
			// BuyContinue does not check the balance, so the price is checked here.
			if(DataManager.ins.GetRemainCrystal() >= DataManager.ins.GetContinueCrystalCount())
			{
				// When the balance is short, nothing is spent and the popup stays as it is.
				DataManager.ins.BuyContinue();
				InGameManager.ins.ContinuePlay();
			}
		}
		public void TouchContinueADS()													// 광고로 이어하기
		{
			SoundManager.ins.PlayButtonSound();
			ADSManager.ins.ShowGetCoinADS(); ADSManager.ins.callType = ADSManager.CallType.Continue;
		}
		public void TouchRestart()														// 재시작 화면으로
		{
			SoundManager.ins.PlayButtonSound();
			// The popup's animator is stopped before it is hidden, and the restart screen's
			// animation is switched on before that screen is activated.
			ActiveAnimator(false);
			gameObject.SetActive(false);
			RestartUIManager.ins.ActiveUIAnimation(true);
			RestartUIManager.ins.gameObject.SetActive(true);
		}
	}
}
