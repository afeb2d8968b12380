/*
 * Holds Inspector-wired Text and GameObject references for a shop layout: owned items, free items,
 * and ball, shield and heart purchase listings with their counts and prices; the class itself
 * contains no logic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
	public class Shop : MonoBehaviour
	{
		/// <summary>
		/// Nothing in this class assigns these fields, so each must be set in the Inspector; any
		/// left unassigned stays null.
		/// </summary>
		[Header("[MyItems(수동할당)]")]
		public Text myItemText;
		public Text ballCountText;
		public Text shildCountText;
		public Text heartCountText;

		[Header("[FreeItem(수동할당)]")]
		public Text freeItemText;
		public Text freeBallCountText;
		public Text freeShildCountText;

		[Space]
		[Header("[ItemList_Ball(수동할당]")]
		public Text ballTitleText;
		public Text ballBuy500Text;
		public Text ballBuy500PriceText;
		public Text ballUnlitCountText;
		public Text ballUnlitCountPrice;
		public GameObject limitBall;
		public GameObject unlimitBall;

		[Header("[ItemList_Shild(수동할당]")]
		public Text shildTitleText;
		public Text shildExplainText;
		public Text shildBuy10CountText;
		public Text shildBuy10CountPrice;
		public Text shildBuy37CountText;
		public Text shildBuy37CountPrice;
		public Text shildBuy99CountText;
		public Text shildBuy99CountPrice;

		[Header("[ItemList_Heart(수동할당)]")]
		public Text heartTitleText;
		public Text heartExplainText;
		public Text heartBuy10CountText;
		public Text heartBuy10CountPrice;
		public Text heartBuy37CountText;
		public Text heartBuy37CountPrice;
		public Text heartBuy99CountText;
		public Text heartBuy99CountPrice;	
	}
}
