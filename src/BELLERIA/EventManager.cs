using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 섹터의 블럭 그룹 - 고정 블럭은 매 프레임 할 일이 없다.
	/// </summary>
	public class EventManager : MonoBehaviour
	{
		[Header("[이벤트 번호(자동할당)]")]
		public int eventSequenceNum;

		public void OnAwake(int eventSequenceNum)
		{
			this.eventSequenceNum = eventSequenceNum;
		}

		public void OnUpdate()
		{
		}
	}
}
