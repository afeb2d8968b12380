/*
 * Back button that returns to the title window through TitleManager.
 */
using UnityEngine;

namespace BELLERIA
{
	public class StageSelect : MonoBehaviour
	{
		public void BackButton()
		{	TitleManager.ins.SetTitleWindow();	}

	}
}
