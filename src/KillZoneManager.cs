using UnityEngine;

/// <summary>
/// 킬 조건을 담당하는 메니저
/// </summary>
public class KillZoneManager : SingletonDestroyMonoBehaviour <KillZoneManager>
{	
	//==================
	//      변수변수
	//==================

	#region 대상 설정
	/// <summary>
	/// 대상 설정
	/// </summary>
	[Header("[타겟]")]
	public Transform target;
	#endregion

	#region - 호출되는 곳 : 게임 실행시 - 초기 선언
	/// <summary>
	/// 호출되는 곳 : 게임 실행시 - 초기 선언
	/// </summary>
	void Awake ()
	{
		//태그 설정
		tag = TagManager.Tag.KillZone;	
	}
	#endregion

	#region - 매 프레임 마다 호출되는 - 초기화 호출
	/// <summary>
	/// 매 프레임 마다 호출되는 - 초기화 호출
	/// </summary>
	void Update ()
	{
		// Only z follows the target. x stays 0 and y stays -15, so the zone trails below the
		// player as it advances.
		transform.position = new Vector3 (0, -15, target.position.z);
	}
	#endregion
}
