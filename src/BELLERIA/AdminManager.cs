using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 어드민 매니저 - 인스펙터 스위치
	/// </summary>
	public class AdminManager : SingletonDestroyMonoBehaviour<AdminManager>
	{
		[Header("[어드민 모드]")]
		public bool isAdminMode;

		[Header("[어드민 시작 위치(z)]")]
		public float positionZ;

		[Header("[무적 모드]")]
		public bool isGodMode;

		[Header("[상태 디버그 표시]")]
		public bool isShowStatsDebug;

		[Header("[스테이지 테스트]")]
		public bool isStageTest;
	}
}
