/*
 * Fills the DataCausion and TouchHelpText labels from MultilinguaManager's current language
 * contents once, in Start. ActiveHelpDoc only shows the help panel, and nothing here hides it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	/// <summary>
	/// Landing UI 매니저
	/// </summary>
	public class UIManager : SingletonDestroyMonoBehaviour<UIManager>
	{
		[Header("[도움말 패널]")]
		public GameObject helpDoc;

		[Header("[다국어 관련]")]
		public Text DataCausion;
		public Text TouchHelpText;

		void Start()
		{
			DataCausion.text = MultilinguaManager.ins.currentLngContents.DataCausion;
			TouchHelpText.text = MultilinguaManager.ins.currentLngContents.TouchHelpText;
		}

		public void ActiveHelpDoc()
		{	helpDoc.SetActive(true);	}
	}
}
