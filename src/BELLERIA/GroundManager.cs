using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 그라운드 매니저 - 새 판은 Battle 씬을 다시 불러 SectorManager가 코스를 새로 만든다.
	/// </summary>
	public class GroundManager : SingletonDestroyMonoBehaviour<GroundManager>
	{
		public void SetInitEvent()
		{
		}
	}
}
