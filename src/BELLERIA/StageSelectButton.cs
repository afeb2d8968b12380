/*
 * Stage button: disables title events, loads the given stage number, then shows help.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	public class StageSelectButton : MonoBehaviour
	{
		public	Text title;
		public	Text progress;
		public void MoveStage(int stageNum)
		{	
			TitleManager.ins.EnableTitleEvent(false);
			TitleManager.ins.OnNextSceneLoad(stageNum);
			UIManager.ins.ActiveHelpDoc();
		}
	}
}
