using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 소리 사운드 매니저
	/// </summary>
	public class SoundManager : SingletonDestroyMonoBehaviour<SoundManager>
	{
		#region - 버튼 사운드
		/// <summary>
		/// 버튼 사운드
		/// </summary>
		[Header("[버튼 사운드]")]
		public AudioSource buttonSound;
		#endregion

		#region - 시작 사운드
		/// <summary>
		/// 시작 사운드
		/// </summary>
		[Header("[시작 사운드]")]
		public AudioSource startSound;
		#endregion

		#region - 스타 획득 사운드
		[Header("[획득 사운드]")]
		public AudioSource getSound;
		#endregion

		#region - 사운드 매니저
		AudioSource audioSource;
		#endregion

		#region - 초기화
		void Awake ()
		{
			// The BGM is the AudioSource on this same object. The three effect sources are
			// separate fields.
			audioSource = GetComponent<AudioSource> ();
		}
		#endregion

		#region - 초기화 2
		/// <summary>
		/// Playback follows the saved setting: the BGM starts only when sound is not off.
		/// </summary>
		void Start () 
		{
			//초기화 - 설정 값에 따라 제어
			SetBGM (DataManager.ins.IsSoundOff () == false);
		}
		#endregion

		#region - BGM 사운드 조절
		/// <summary>
		/// BGM 사운드 조절
		/// </summary>
		public void SetBGM(bool isPlay)
		{
			if (isPlay)
			{
				Debug.LogWarning("BGM 플레이 : 켬");
				audioSource.Play ();	
			}
			else
			{
				Debug.LogWarning("BGM 플레이 : 끔");
				audioSource.Stop ();
			}
		}
		#endregion

		#region - 버튼 사운드 출력
		/// <summary>
		/// 버튼 사운드 출력
		/// </summary>
		public void PlayButtonSound()
		{
			//사운드 온 OFF
			if (DataManager.ins.IsSoundOff () == false)
			{
				// Each effect checks the saved setting on every call, so changing it needs no
				// reset of these sources.
				buttonSound.Play ();
			}
		}
		#endregion

		#region - Start 사운드
		/// <summary>
		/// 시작 사운드 출력
		/// </summary>
		public void PlayStartSound()
		{
			//사운드 온 OFF
			if (DataManager.ins.IsSoundOff () == false)
			{
				startSound.Play ();
			}
		}
		#endregion

		#region - Get 사운드
		public void PlayGetSound()
		{
			//사운드 온 OFF
			if (DataManager.ins.IsSoundOff () == false)
			{
				getSound.Play ();
			}			
		}
		#endregion
	}
}
