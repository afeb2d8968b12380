using UnityEngine;
using System.Collections.Generic;

namespace BELLERIA
{
	/// <summary>
	/// 게임 데이터 저장 담당
	/// </summary>
	public class GameData : ScriptableObject 
	{
		#region - 반복 되는 unlimit 볼 허용 여부

		/// <summary>
		/// 반복 되는 unlimit 볼 허용 여부
		/// </summary>
		[Header ("[플레이어 정보]")]
		public bool IsUnlimitBallCount;

		#endregion

		#region - 공 개수 - 기본 공
		/// <summary>
		/// 공 개수 - 기본 공
		/// </summary>
		public int playerBallCount;

		/// <summary>
		/// 공 개수 : 볼 보호막
		/// </summary>
		public int playerShildCount;

		/// <summary>
		/// 공 개수 : 볼 생명 회복팩
		/// </summary>
		public int playerHeartCount;

		#endregion

		#region - 부활 카운트 횟수

		/// <summary>
		/// ===== 고정값 - 부활 관련
		/// 부활 카운트 횟수
		/// </summary>
		[Space]
		[Header ("[===== 고정값 - 부활 관련]")]
		public int restartCrystal;

		/// <summary>
		/// 부활 카운드
		/// </summary>
		public int reviveCount;

		/// <summary>
		/// 부활 시간 : 광고를 시청시 부활 시간
		/// </summary>
		public float reviveTime;
		#endregion

		#region - 동영상 광고 클릭 후 보상 코인 갯수

		/// <summary>
		/// ==== 광고 - 코인 획득
		/// 동영상 광고 클릭 후 보상 코인 갯수*
		/// 대기 시간 설정은 ADSManager에서 설정한다.
		/// </summary>
		[Space]
		[Header ("[==== 광고 - 코인 획득]")]
		[Header ("[동영상 광고 클릭 후 보상 코인 갯수(설정)]")]
		[Header ("[대기 시간 설정은 ADSManager에서 설정한다.)]")]
		public int ADSRewardCoin;

		#endregion

		#region - 헬타임 설정

		/// <summary>
		/// ===== 헬타임 설정
		/// 헬타임 시작 시간
		/// </summary>
		[Space]
		[Header ("[ ===== 헬타임 설정]")]
		[Header ("[헬타임 시작 시간(설정)]")]
		public float hellTime;

		/// <summary>
		/// 헬타임 진행 체크
		/// </summary>
		[Header ("[헬타임 진행체크(설정)]")]
		public bool isPauseHellTime;

		/// <summary>
		/// 남은 시간
		/// </summary>
		[Header ("[남은 시간(자동할당)]")]
		public float remainHellTime;

		/// <summary>
		/// 틱 - 속도가 증가 되는 시간
		/// </summary>
		[Header ("[틱(속도가 증가 되는 시간)(설정)]")]
		public float tickHellTime;

		/// <summary>
		/// 남은 틱 타임
		/// </summary>
		[Header ("[남은 틱 타임(자동설정)]")]
		public float remainTickHellTime;

		/// <summary>
		/// 증가 속도
		/// </summary>
		[Header ("[증가 속도(설정)]")]
		public float increaseSpeedHellTime;

		/// <summary>
		/// 현재 게임 속도
		/// </summary>
		[Header ("[현재 게임 속도(자동설정)]")]
		public float currentGameSpeed;

		#endregion

		#region - 리뷰 팝업되는 재시작 카운트
		/// <summary>
		//  기타
		//리뷰 팝업되는 재시작 카운트
		/// </summary>
		[Space]
		[Header ("[===== 기타]")]
		[Header ("[리뷰 팝업되는 재시작 카운트(설정)]")]
		public int needReviewPopUpCount;
		#endregion

		#region - 볼 가격 정보
		/// <summary>
		/// 볼 가격 정보
		/// </summary>
		[Header ("[팝업되었는지 여부(설정)]")]
		[Space]
		[Header ("[크리스탈 획득 2배]")]
		[Header ("[현재 사용중인 볼]")]
		[Header ("[볼 정보]")]
		public List<BallInfo> ballinfos;
		#endregion

		#region - 스테이지 진행 정보
		/// <summary>
		/// 스테이지 진행 정보
		/// </summary>
		[Space]
		[Header ("[스테이지 정보]")]
		public List<int> stageProgress;
		#endregion
	}

	/// <summary>
	/// Serializable so the ballinfos list can be edited in the Inspector and saved inside the
	/// GameData asset. Each entry carries only a price, and the list index is the only link to a
	/// ball.
	/// </summary>
	[System.Serializable]
	public class BallInfo
	{
		/// <summary>
		/// 가격
		/// </summary>
		[Header ("[가격]")]
		public int price;
	}
}
