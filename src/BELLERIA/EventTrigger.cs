using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 크리스탈 이벤트 트리거 - 플레이어가 들어오면 크리스탈 이벤트를 시작한다.
	/// </summary>
	public class EventTrigger : MonoBehaviour
	{
		private CrystalManager crystalManager;

		public void Init(CrystalManager crystalManager)
		{
			this.crystalManager = crystalManager;
		}

		private void OnTriggerEnter(Collider other)
		{
			if (other.tag.Equals(TagManager.Tag.Player))
			{
				crystalManager.isStartEvent = true;
			}
		}
	}
}
