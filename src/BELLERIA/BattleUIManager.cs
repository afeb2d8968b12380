using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	/// <summary>
	/// 배틀 UI 매니저 - 일시정지 버튼은 InGameManager.Pause
	/// </summary>
	public class BattleUIManager : SingletonDestroyMonoBehaviour<BattleUIManager>
	{
		[Header("[크리스탈 개수]")]
		public Text crystalCountText;

		public void DisplayCrystalCount(int count)
		{	crystalCountText.text = count.ToString();	}
	}
}
