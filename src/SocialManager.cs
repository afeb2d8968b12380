using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

/// <summary>
/// 소셜 매니저 - 구글 플레이 서비스 및 소셜 언어 코드 
/// </summary>
public class SocialManager : SingletonDestroyMonoBehaviour<SocialManager>
{
    /// <summary>
    /// The configuration must be set before Activate. After Activate, the Social calls below go to
    /// Play Games, and sign-in starts right away.
    /// </summary>
    private void Start()
	{
		//설정 생성 구문
		PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder()
			.Build ();
		
		//셋팅 값 전략-
		PlayGamesPlatform.InitializeInstance(configuration);
		// Play Games debug logging stays on in every build.
		PlayGamesPlatform.DebugLogEnabled = true;
		
		//Social을 정의
		PlayGamesPlatform.Activate ();

		//로그인
		SignIn();
	}
	
    #region - 구글 플레이 서비스 → 초기화시 로그인
    /// <summary>
    /// 구글 플레이 서비스 → 초기화시 로그인
    /// </summary>
    public void SignIn()
	{
		// The result is only logged and nothing retries. The UI methods below ask for sign-in
		// again themselves.
		Social.localUser.Authenticate ((bool success) => {
			if (success == true) 
			{
				Debug.LogWarning("구글 서비스 센터 : 로그인 성공");
			} 
			else 
			{
				Debug.LogWarning("구글 서비스 센터 : 로그인 실패");
			}
		});
	}
	#endregion

	#region - 구글 플레이 서비스 - 업적 창 보이기
	/// <summary>
	/// 구글 플레이 서비스 - 업적 창 보이기 
	/// </summary>
	public void ShowAchievementUI()
	{
		// If sign-in is needed and fails, the achievements window is simply not shown.
		if (Social.localUser.authenticated == false)
		{
			Social.localUser.Authenticate ((bool success) => {
				if (success == true)
				{
					Social.ShowAchievementsUI ();					
				}
			});
		} 
		else 
		{
			Social.ShowAchievementsUI ();
		}
	}
	#endregion


	#region - 구글 플레이 서비스 - 로그 아웃 하기
	/// <summary>
	/// 구글 플레이 서비스 - 로그 아웃 하기
	/// </summary>
	public void SingOut()
	{
		PlayGamesPlatform.Instance.SignOut ();
	}
	#endregion

	#region - 구글 플레이 서비스 - 리더 보드 표시
	/// <summary>
	/// 구글 플레이 서비스  - 리더 보드 표시
	/// </summary>
	public void ShowLeaderboardUI()
	{
		// If sign-in is needed and fails, the leaderboard is simply not shown.
		if (Social.localUser.authenticated == false)
		{
			Social.localUser.Authenticate ((bool success) => {
				if (success)
				{
					Social.ShowLeaderboardUI();					
				}
			});
		} 
		else 
		{
			Social.ShowLeaderboardUI ();
		}
	}
	#endregion

	#region - 구글 플레이 서비스 - 점수 계산
	/// <summary>
	/// 구글 플레이 서비스 - 점수 계산
	/// </summary>
	public void ReportScore(int score)	
	{		
		// The callback does nothing with the result, so a failed report is not retried.
		PlayGamesPlatform.Instance.ReportScore (score, 
		 	"LEADERBOARD_ID", (bool success) => {
			if (success)
			{
			}
		});
	}
	#endregion

	#region - 구글 플레이 서비스 - 업적 체크 - 크리스탈
	/// <summary>
	/// 구글 플레이 서비스 - 업적 체크 - 크리스탈
	/// </summary>
	public void SetAchCrystalCollector(int crystal)
	{
		// Tiers are checked independently, so every lower tier is reported again on each call.
		// 1200 reports tiers 1 and 2.
		if (crystal >= 200)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_CRYSTAL_1", 100.0f, null);
		}
		if (crystal >= 1000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_CRYSTAL_2", 100.0f, null);
		}
		if (crystal >= 5000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_CRYSTAL_3", 100.0f, null);
		}
	}
	#endregion

	#region - 구글 플레이 서비스 - 업적 체크 - 재시작
	/// <summary>
	/// 구글 플레이 서비스 - 업적 체크 - 재시작
	/// </summary>
	public void SetAchRestartGame(int play)
	{
		// Same tiering as crystals. 25 restarts reports tiers 1 and 2.
		if (play >= 10)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_RESTART_1", 100.0f, null);
		}
		if (play >= 20)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_RESTART_2", 100.0f, null);
		}
		if (play >= 50)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_RESTART_3", 100.0f, null);
		}
	}
	#endregion

	#region - 구글 플레이 서비스 - 베스트 스코어
	/// <summary>
	/// 구글 플레이 서비스 - 베스트 스코어
	/// </summary>
	/// <param name="score">Score.</param>
	public void SetAchBestScore(int score)
	{
		// Same tiering. A score of 600 reports tiers 1 and 2.
		if (score >= 100 )
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_SCORE_1", 100.0f, null);
		}
		if (score >= 500)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_SCORE_2", 100.0f, null);
		}
		if (score >= 2000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_SCORE_3", 100.0f, null);
		}
	}
	#endregion
}
