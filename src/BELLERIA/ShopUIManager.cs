/*
 * Runs the crystal shop screen. It shows the remaining crystal count, shows one of two panels
 * depending on whether double crystals is owned, and applies localized texts at Start. Purchase
 * buttons are passed on to InAppManager. Start and OnEnable both refresh the count and the panel,
 * so the values are current each time the shop is reopened. BackButton reverses
 * RestartUIManager.ActiveShopUI by re-enabling the restart screen and hiding this one.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace BELLERIA
{
	public class ShopUIManager : SingletonDestroyMonoBehaviour<ShopUIManager>
	{
		[Header("[크리스탈 개수 표시]")]
		public Text CrystalRemainText; 

		[Header("[두배획득 활성 인터페이스]")]
		public GameObject ActiveAddValuex2;

		[Header("[두배획득 비활성 인터페이스]")]
		public GameObject DeactiveAddValuex2;

		[Header("[다국어 텍스트]")]
		public Text ShopText;
		public Text DeactiveCrystal2xText;
		public Text ActiveContentsText;
		public Text RestorePurchasesText;

		[Header("[구매복구버튼]")]
		public GameObject restorePurchasesButton;
		void Start() 
		{	
			RefreshCrystalCount();
			SetAddValueUI();
			ShopText.text = MultilinguaManager.ins.currentLngContents.ShopText;
			DeactiveCrystal2xText.text = MultilinguaManager.ins.currentLngContents.DeactiveCrystal2xText;
			ActiveContentsText.text = MultilinguaManager.ins.currentLngContents.ActiveContentsText;
			RestorePurchasesText.text = MultilinguaManager.ins.currentLngContents.RestorePurchasesText;

			// Start runs once per component, so this listener is added a single time; the button
			// is then hidden just below and stays hidden unless other code turns it back on.
			restorePurchasesButton.GetComponent<Button>().onClick.AddListener(() => { RestorePurchases(); });
		
		
			restorePurchasesButton.SetActive(false);
		}
		void OnEnable() 
		{
			DisplayDebugManager.ins.SetDebugText("테스트",GetType());

			RefreshCrystalCount();
			SetAddValueUI();
		}	
		public void RestorePurchases()
		{
			DisplayDebugManager.ins.SetDebugText("구매 복구 실행",GetType());
			InAppManager.ins.RestorePurchases();
		}

		public void SetAddValueUI()
		{
			// Exactly one of the two panels ends up active: the active panel when double crystals
			// is owned, the inactive panel otherwise.
			if(DataManager.ins.GetDoubleCrystal())
			{
				DeactiveAddValuex2.SetActive(false);
				ActiveAddValuex2.SetActive(true);
			}
			else
			{
				DeactiveAddValuex2.SetActive(true);
				ActiveAddValuex2.SetActive(false);
			}
		}
		public void RefreshCrystalCount()															// 크리스탈 개수 표시
		{	CrystalRemainText.text = DataManager.ins.GetRemainCrystal().ToString();	}
		public void BuyCrystal1200()	{	InAppManager.ins.BuyCrystal_1200();	}					// 크리스탈 구매
		public void BuyCrystal5280() 	{	InAppManager.ins.BuyCrystal_5280();	}
		public void BuyCrystal13500()	{	InAppManager.ins.BuyCrystal_13500();	}
		public void BuyCrystal36000()	{	InAppManager.ins.BuyCrystal_36000();	}

		public void BuyDoubleValue()	{ InAppManager.ins.BuyDoubleValue(); }					// 보상 두배 획득

		public void BackButton()																	// 인터페이스 상호전환
		{	
			SoundManager.ins.PlayButtonSound();
			
			SoundManager.ins.PlayButtonSound();
			// The restart screen's animator is switched off before that screen is re-enabled, and
			// its OnEnable then reloads the gem counts and sound icon.
			RestartUIManager.ins.ActiveUIAnimation(false);
			RestartUIManager.ins.gameObject.SetActive(true);
			gameObject.SetActive(false);
			
		}
	}
}
