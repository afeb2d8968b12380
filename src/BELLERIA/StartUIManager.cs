using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	/// <summary>
	/// 시작 화면 UI 매니저 - 시작 버튼은 InGameManager.StartGame
	/// </summary>
	public class StartUIManager : SingletonDestroyMonoBehaviour<StartUIManager>
	{
		[Header("[시작 애니메이터]")]
		public Animator anim;

		[Header("[다국어 관련]")]
		public Text TouchPlease;

		void Start()
		{
			TouchPlease.text = MultilinguaManager.ins.currentLngContents.TouchPlease;
		}
	}
}
