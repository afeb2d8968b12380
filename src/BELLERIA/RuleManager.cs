using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 룰 매니저
	/// </summary>
	public class RuleManager : SingletonDestroyMonoBehaviour<RuleManager>
	{
		#region - 게임 진행 여부 체크
		/// <summary>
		/// 게임 진행 여부 체크
		/// </summary>
		[Header("[게임을 시작했는가?]")]
		public bool isStartGamePlay;
		#endregion
		
		#region - 게임 종료 여부 체크
		/// <summary>
		/// 게임 종료 여부 체크
		/// </summary>
		[Header("[게임을 종료했는가?]")]
		public bool isEndGamePlay;
		#endregion

		#region - 게임 일시 정지 체크
		/// <summary>
		/// 게임 일시 정지 체크
		/// </summary>
		[Header("[게임을 일시 멈춤?]")]
		public bool isPauseGamePlay;
		#endregion


		#region - 레드라인을 시작했는가?
		/// <summary>
		/// 레드라인을 시작했는가?
		/// </summary>
		[Header("[레드라인을 시작했는가?]")]
		public bool isStartRedLine;
		#endregion

		#region - 총 게임 점수
		/// <summary>
		/// 총 게임 점수
		/// </summary>
		[Header("[게임 총점(자동할당)]")]
		public float totalPoint;
		#endregion

		#region - 총 게임 플레이 시간
		/// <summary>
		/// 총 게임 플레이 시간
		/// </summary>
		[Header("[총 게임 플레이 시간(자동할당)]")]
		public float totalGamePlayTime;
		#endregion

		#region - 시간 보너스 부여할 딜레이 시간
		/// <summary>
		/// 시간 보너스 부여할 딜레이 시간
		/// </summary>
		[Header("[시간 보너스(딜레이)]")]
		public float timeBounsDelay;
		#endregion

		#region - 시간 보너스 점수
		/// <summary>
		/// 시간 보너스 점수
		/// </summary>
		[Header("[시간 보너스]")]
		public float timeBonusPoint;
		#endregion

		#region - 중간 시간 보너스 포인트
		/// <summary>
		/// 중간 시간 보너스 포인트
		/// </summary>
		[Header("[중간 타임 보너스]")]
		public float midTimeBonusPoint;
		#endregion

		#region - 그린 크리스탈 습득 개수
		/// <summary>
		/// 그린 크리스탈 습득 개수
		/// </summary>
		[Header("[그린 크리스탈 습득개수(자동할당)]")]
		public float greenCrystalCount;
		#endregion

		#region - 그린 크리스탈 보너스 포인트
		/// <summary>
		/// 그린 크리스탈 보너스 포인트
		/// </summary>
		[Header("[그린 크리스탈 보너스]")]
		public float greenCrystalBonusPoint;
		#endregion

		#region - 블루 크리스탈 습득 개수
		/// <summary>
		/// 블루 크리스탈 습득 개수
		/// </summary>
		[Header("[블루 크리스탈 습득개수(자동할당)]")]
		public float blueCrystalCount;
		#endregion

		#region - 블루 크리스탈 보너스 포인트
		/// <summary>
		/// 블루 크리스탈 보너스 포인트
		/// </summary>
		[Header("[블루 클리스탈 보너스]")]
		public float blueCrystalBonusPoint;
		#endregion

		#region - 레드 크리스탈 습득 개수
		/// <summary>
		/// 레드 크리스탈 습득 개수
		/// </summary>
		[Header("[레드 크리스탈 습득개수(자동할당)]")]
		public float redCrystalCount;
		#endregion

		#region - 레드 크리스탈 보너스 포인트
		/// <summary>
		/// 레드 크리스탈 보너스 포인트
		/// </summary>
		[Header("[레드 크리스탈 보너스]")]
		public float redCrystalBonusPoint;
		#endregion

		#region - 레드라인 보너스 시간
		/// <summary>
		/// 레드라인 보너스 시간
		/// </summary>
		[Header("[레드라인 보너스(시간)]")]
		public float redLineBonusTime;
		#endregion

		#region - 레드라인 보너스 포인트
		/// <summary>
		/// 레드라인 보너스 포인트
		/// </summary>
		[Header("[레드 라인 보너스]")]
		public float redLineBonusPoint;
		#endregion
		/// <summary>
		/// Seconds spent in the red line. ExitRedLine sets it back to 0, and StartRedLine does not
		/// touch it.
		/// </summary>
		float redLineTimeChecker;

		#region - 일반 충돌 개수
		/// <summary>
		/// 일반 충돌 개수
		/// </summary>
		[Header("[일반 충돌 개수(자동)]")]
		public float normalBlocCount;
		#endregion
		
		#region - 일반 충돌 감소 점수
		/// <summary>
		/// 일반 충돌 감소 점수
		/// </summary>
		[Header("[일반 충돌 감소 점수]")]
		public float normalBlockBonusPoint;
		#endregion

		#region - 하드 충돌 개수
		/// <summary>
		/// 하드 충돌 개수
		/// </summary>
		[Header("[하드 충돌 감소 개수(자동)]")]
		public float hardBlocCount;
		#endregion

		#region - 하드 충돌 감소 점수
		/// <summary>
		/// 하드 충돌 감소 점수
		/// </summary>
		[Header("[하드 충돌 감소 점수]")]
		public float hardBlockBonusPoint;
		#endregion

		//충돌 점수

		void Update()
		{
			// Play time counts only after start, before end and while not paused. Scaled time also
			// stops it at timeScale 0.
			if (isStartGamePlay == true && isEndGamePlay == false && isPauseGamePlay == false)
			{
				totalGamePlayTime += Time.deltaTime;
			}

			// StartRedLine sets this flag and ExitRedLine clears it with the timer.
			if (isStartRedLine == true)
			{
				redLineTimeChecker += Time.deltaTime;

				// Runs every frame while the timer is still below redLineBonusTime. With 3, that
				// is every frame for the first 3 seconds after entry.
				if (redLineBonusTime > redLineTimeChecker)
				{
					AddRedLineBonus();
				}
			}
		}
		#region - 그린 크리스탈 터치시
		/// <summary>
		/// 그린 크리스탈 터치시
		/// </summary>
		public void TouchGreenCrystal()
		{
			// Counts are floats. Each touch adds its bonus to totalPoint once.
			greenCrystalCount++;
			totalPoint += greenCrystalBonusPoint;
		}
		#endregion

		#region - 블루 크리스탈 터치시
		/// <summary>
		/// 블루 크리스탈 터치시
		/// </summary>
		public void TouchBlueCrystal()
		{
			blueCrystalCount++;
			totalPoint += blueCrystalBonusPoint;
		}
		#endregion

		#region - 레드 크리스탈 터치시
		/// <summary>
		/// 레드 크리스탈 터치시
		/// </summary>
		public void TouchRedCrystal()
		{
			redCrystalCount++;
			totalPoint += redCrystalBonusPoint;
		}
		#endregion

		#region - 타임 보너스 터치시
		/// <summary>
		/// 타임 보너스 터치시
		/// </summary>
		public void TouchBonusTime(float bonusTime)
		{
			// Replaces midTimeBonusPoint and leaves totalPoint as is. bonusTime 5 with
			// timeBonusPoint 10 gives 50.
			midTimeBonusPoint = bonusTime * timeBonusPoint;
		}
		#endregion

		#region - 레드라인 시작 - 조건 체크 사용
		/// <summary>
		/// 레드라인 시작 - 조건 체크 사용
		/// </summary>
		public void StartRedLine()
		{
			isStartRedLine = true;
		}
		#endregion

		#region - 레드라인 보너스 점수 부여
		/// <summary>
		/// 레드라인 보너스 점수 부여
		/// </summary>
		public void AddRedLineBonus()
		{
			totalPoint += redLineBonusPoint;
		}
		#endregion

		#region - 레드라인에서 벗아났을 때 호출되는 메서드
		/// <summary>
		/// 레드라인에서 벗아났을 때 호출되는 메서드
		/// </summary>
		public void ExitRedLine()
		{
			redLineTimeChecker = 0;
			isStartRedLine = false;
		}
		#endregion

		#region - 일반 충돌 발생시 감소
		/// <summary>
		/// 일반 충돌 발생시 감소
		/// </summary>
		public void TouchNormalBlock()
		{
			normalBlocCount++;
			// The value is added, so a score reduction needs a negative normalBlockBonusPoint in
			// the Inspector.
			totalPoint += normalBlockBonusPoint;
		}
		#endregion
	}
}
