/*
 * Collects every StageSelectButton below this object at Awake. Each time it is enabled, it writes
 * each button's progress percentage and a one-based "Stage N" title.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BELLERIA
{
	public class StageButtonManager : MonoBehaviour
	{
		[Header("[스테이지 버튼 리스트]")]
		public List< StageSelectButton > stageSelectButtons;
		void Awake() 
		{	
			stageSelectButtons = new List<StageSelectButton>(GetComponentsInChildren <StageSelectButton>());
		}
		void OnEnable() 
		{	
			for (int i = 0; i < stageSelectButtons.Count; i++)
			{
				// Button i reads stageProgress[i], so child order decides stage order; the "0%"
				// format multiplies by 100, so 0.45 shows as "45%".
				stageSelectButtons[i].progress.text = DataManager.ins.gameData.stageProgress[i].ToString("0%");
				stageSelectButtons[i].title.text = StringEditor.AddString("Stage ",(i+1).ToString());
			}	
		}
	}
}
