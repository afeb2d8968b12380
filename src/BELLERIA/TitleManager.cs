/*
 * SetTitleWindow shows the title window and hides stage selection, and EnableTitleEvent switches
 * every listed button on or off together. OnNextSceneLoad writes the chosen stage to the debug
 * display and asks GameSceneManager to load the Battle scene asynchronously after
 * sceneLoadWaitTime.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	/// <summary>
	/// 타이틀 매니저 - Landing 씬
	/// </summary>
	public class TitleManager : SingletonDestroyMonoBehaviour<TitleManager>
	{
		[Header("[타이틀 윈도우]")]
		public GameObject titleWindow;

		[Header("[스테이지 선택 윈도우]")]
		public GameObject stageSelectWindow;

		[Header("[타이틀 버튼 리스트]")]
		public List<Button> titleButtons;

		[Header("[씬 전환 대기 시간]")]
		public float sceneLoadWaitTime;

		public void SetTitleWindow()
		{
			titleWindow.SetActive(true);
			stageSelectWindow.SetActive(false);
		}

		public void EnableTitleEvent(bool isEnable)
		{
			foreach (var button in titleButtons)
			{
				button.interactable = isEnable;
			}
		}

		public void OnNextSceneLoad(int stage)
		{
			DisplayDebugManager.ins.SetStageText(stage.ToString());
			GameSceneManager.ins.SetAsynLoadScene(TagManager.Scene.Battle, sceneLoadWaitTime);
		}
	}
}
