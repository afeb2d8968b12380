using UnityEngine;
namespace BELLERIA
{
	/// <summary>
	/// 인 게임 UI 매니저 - tag : InGameUIManager
	/// </summary>
	public class InGameUIManager : SingletonDestroyMonoBehaviour<InGameUIManager>
	{
	}
}
