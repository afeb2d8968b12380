using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace BELLERIA
{
	/// <summary>
	/// 볼 선택 패널 - 재시작 화면
	/// </summary>
	public class BallSelectPanel : MonoBehaviour
	{
		[Header("[스크롤 스냅]")]
		public HorizontalScrollSnap horizontalScrollSnap;

		[Header("[다국어 관련]")]
		public Text BallBuy;

		void Start()
		{
			BallBuy.text = MultilinguaManager.ins.currentLngContents.BallBuy;
		}

		/// <summary>
		/// BuyBall does not check ownership or the balance, so both are checked here.
		/// </summary>
		public void BuyBall()
		{
			int page = horizontalScrollSnap._currentPage;
			if (!DataManager.ins.IsBuyedBall(page) && DataManager.ins.GetRemainCrystal() >= DataManager.ins.GetBallPrice(page))
			{
				SoundManager.ins.PlayButtonSound();
				DataManager.ins.BuyBall(page);
				RestartUIManager.ins.DisplayRemainJem();
			}
		}
	}
}
