using UnityEngine;
namespace BELLERIA
{
	/// <summary>
	/// 일시정지 UI 매니저 - 재개 버튼은 InGameManager.PauseReleas
	/// </summary>
	public class PauseUIManager : SingletonDestroyMonoBehaviour<PauseUIManager>
	{
	}
}
