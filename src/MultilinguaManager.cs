using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 다국어 메니저
/// </summary>
public class MultilinguaManager : SingletonDestroyMonoBehaviour<MultilinguaManager> 
{
	#region - 테스트 다국어
	/// <summary>
	/// 테스트 다국어
	/// </summary>
	[Header("[테스트 설정]")]
	public bool isTestMultilingue;
	#endregion

	#region - 테스트 다국어 설정
	/// <summary>
	/// 테스트 다국어 설정
	/// </summary>
	[Header("[테스트 다국어 설정]")]
	public SystemLanguage testSystemLanguage;
	#endregion

	#region - 실제 사용 중인 다국어 국가코드(자동할당)
	/// <summary>
	/// 실제 사용 중인 다국어 국가 코드(자동할당)
	/// </summary>
	[Header("[현재 다국어 코드(자동할당)]")]
	public SystemLanguage setLanguage;
	#endregion

	#region - 현재 설정 중인 언어(끌어온다.)
	/// <summary>
	/// 현재 설정 중인 언어(끌어온다.)
	/// </summary>
	[Header("[현재 세팅 언어(자동설정)]")]
	public LangContents currentLngContents;
	#endregion

	#region - 한국어
	/// <summary>
	/// 한국어
	/// </summary>
	[Header("[한국어]")]
	public LangContents korean;
	#endregion

	#region - 독일어
	/// <summary>
	/// 독일어
	/// </summary>
	[Header("[독일어]")]
	public LangContents german;
	#endregion

	#region - 러시아어
	/// <summary>
	/// 러시아어
	/// </summary>
	[Header("[러시아]")]
	public LangContents russian;
	#endregion

	#region - 스페인어
	/// <summary>
	/// 스페인어
	/// </summary>
	[Header("[스페인]")]
	public LangContents spanish;
	#endregion

	#region - 영어
	/// <summary>
	/// 영어
	/// </summary>
	[Header("[영어]")]
	public LangContents english;
	#endregion

	#region - 이탈리아어
	/// <summary>
	/// 이탈리아어
	/// </summary>
	[Header("[이탈리아]")]
	public LangContents italian;
	#endregion

	#region - 인도네시아어
	/// <summary>
	/// 인도네시아어
	/// </summary>
	[Header("[인도네시아어]")]
	public LangContents indonesian;
	#endregion

	#region - 일본어
	/// <summary>
	/// 일본어
	/// </summary>
	[Header("[일본어]")]
	public LangContents japan;
	#endregion

	#region - 중국어 간체(중국)
	/// <summary>
	/// 중국어 간체(중국)
	/// </summary>
	[Header("[중국어 간체(중국)]")]
	public LangContents chaSimple;
	#endregion

	#region - 중국어 번체(대만)
	[Header("[중국어 번체(대만)]")]
	public LangContents chaTraditional;
	#endregion

	#region - 태국어
	[Header("[태국어]")]
	public LangContents thai;
	#endregion

	#region - 포르투갈어
	/// <summary>
	/// 포르투갈어
	/// </summary>
	[Header("[포르투갈어]")]
	public LangContents portuguese;
	#endregion

	#region - 프랑스어
	[Header("[프랑스]")]
	public LangContents french;
	#endregion
 
	/// <summary>
	/// Picks the language once from the device setting. currentLngContents holds a reference to one
	/// of the fields below, not a copy.
	/// </summary>
	void Awake()
	{
		this.setLanguage = Application.systemLanguage;

		switch (setLanguage)
		{
		// A language added as a field also needs a case here, or it falls back to English.
		case SystemLanguage.Korean :
			currentLngContents = korean;
			break;
		case SystemLanguage.German :
			currentLngContents = german;
			break;
		case SystemLanguage.Russian :
			currentLngContents = russian;
			break;
		case SystemLanguage.Spanish :
			currentLngContents = spanish;
			break;
		case SystemLanguage.English :
			currentLngContents = english;
			break;
		case SystemLanguage.Italian :
			currentLngContents = italian;
			break;
		case SystemLanguage.Indonesian :
			currentLngContents = indonesian;
			break;
		case SystemLanguage.Japanese :
			currentLngContents = japan;
			break;
		case SystemLanguage.ChineseSimplified :
			currentLngContents = chaSimple;
			break;
		// Generic Chinese is treated as simplified Chinese.
		case SystemLanguage.Chinese :
			currentLngContents = chaSimple;
			break;
		case SystemLanguage.ChineseTraditional :
			currentLngContents = chaTraditional;
			break; 
		case SystemLanguage.Thai :
			currentLngContents = thai;
			break;
		case SystemLanguage.Portuguese :
			currentLngContents = portuguese;
			break;
		case SystemLanguage.French :
			currentLngContents = french;
			break;
		// Unknown and every unlisted language use the English contents.
		case SystemLanguage.Unknown :
			currentLngContents = english;
			break;
		default :
			currentLngContents = english;
			break;
		}
	}

	/// <summary>
	/// 언어 설정 콘텐츠 - 직렬화
	/// 순번은 시트와 반드시 일치
	/// </summary>
	[System.Serializable]
	public class LangContents 
	{
		#region - 데이터 주의 문구
		/// <summary>
		/// 데이터 주의 문구
		/// </summary>
		[Header("[Landing UI]")]
		public string DataCausion;
		#endregion

		#region - 터치 설명 문구
		/// <summary>
		/// 터치 설명 문구
		/// </summary>
		public string TouchHelpText;
		#endregion

        #region - 터치 진행 문구

        /// <summary>
        /// 터치 진행 문구
        /// </summary>
        [Header("[Battle]")]
		public string TouchPlease;
		#endregion

		#region - 점수 문구
		/// <summary>
		/// 점수 문구
		/// </summary>
		public string Score;
		#endregion

		#region - 베스트 스코어 문구
		/// <summary>
		/// 베스트 스코어 문구
		/// </summary>
		public string BestScore;
		#endregion

		#region - 무료 광고 버튼 텍스트
		/// <summary>
		/// With no header of their own, these fields show under the [Battle] header in the
		/// Inspector.
		/// </summary>
		public string FreeAds;
		#endregion

		#region - 공 구매 버튼 텍스트
		public string BallBuy;
		#endregion

		#region - 이어하기 UI 타이틀
		/// <summary>
		/// 이어하기 UI 타이틀
		/// </summary>
		[Header("[ContinueUIManager]")]
		public string ContinueTitleText;
		#endregion

		#region - 이어하기 - 크리스탈 사용 텍스트
		/// <summary>
		/// 이어하기 - 크리스탈 사용 텍스트
		/// </summary>
		public string CrystalUseText;
		#endregion

		#region - 이어하기 - 광고 시청 텍스트
		/// <summary>
		/// 이어하기 - 광고 시청 텍스트
		/// </summary>
		public string ViewADSText;
		#endregion

		#region - 이어하기 - 재시작 텍스트
		/// <summary>
		/// 이어하기 - 재시작 텍스트
		/// </summary>
		public string RestartText;
		#endregion


		#region - 재시작 - 상점 텍스트
		/// <summary>
		/// 재시작 - 상점 텍스트
		/// </summary>
		[Header("[RestartUIManager]")]
		public string StoreText;
		#endregion

		#region - 재시작 - 크리스탈 획득 텍스트
		/// <summary>
		/// 재시작 - 크리스탈 획득 텍스트
		/// </summary>
		public string EainCoinText;
		#endregion

		#region - 재시작/옵션 - 게임을 즐 기시나요?
		/// <summary>
		/// 재시작/옵션 - 게임을 즐 기시나요?
		/// </summary>
		public string EnjoyGameText;
		#endregion

		#region - 재시작 - 게임을 즐 기시나요? - 아니오
		/// <summary>
		/// 재시작 - 게임을 즐 기시나요? - 아니오
		/// </summary>
		public string EnjoyGameNoText;
		#endregion

		#region - 재시작 - 게임을 즐 기시나요? - 예
		/// <summary>
		/// 재시작 - 게임을 즐 기시나요? - 예
		/// </summary>
		public string EnjoyGameYesText;
		#endregion

		#region - 재시작 - 리뷰 요청
		/// <summary>
		/// 재시작 - 리뷰 요청
		/// </summary>
		public string ReviewText;
		#endregion

		#region - 재시작 - 리뷰 요청 - 아니오
		/// <summary>
		/// 재시작 - 리뷰 요청 - 아니오
		/// </summary>
		public string ReviewNoText;
		#endregion

		#region - 재시작 - 리뷰 요청 - 예
		/// <summary>
		/// 재시작 - 리뷰 요청 - 예
		/// </summary>
		public string ReviewYesText;
		#endregion


		#region - 상점 - 타이틀 텍스트
		/// <summary>
		/// 상점 - 타이틀 텍스트
		/// </summary>
		[Header("[ShopUIManager]")]
		public string ShopText;
		#endregion

		#region - 상점 - 2배 크리스탈 비활성화
		/// <summary>
		/// 상점 - 2배 크리스탈 비활성화
		/// </summary>
		public string DeactiveCrystal2xText;
		#endregion

		#region - 상점 - 2배 크리스탈 활성화
		/// <summary>
		/// 상점 - 2배 크리스탈 활성화
		/// </summary>
		public string ActiveContentsText;
		#endregion

		#region - 상점 - 구입 복원 텍스트
		/// <summary>
		/// 상점 - 구입 복원 텍스트
		/// </summary>
		public string RestorePurchasesText;
		#endregion
    }
}
