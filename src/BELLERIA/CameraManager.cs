using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 카메라 매니저
	/// </summary>
	public class CameraManager : SingletonDestroyMonoBehaviour<CameraManager>
	{
		[Header("[플레이 카메라]")]
		public GameObject playCamera;

		[Header("[시작 화면 카메라]")]
		public GameObject startCamera;

		public void ActiveCam(bool isPlayCam, bool isStartCam)
		{
			playCamera.SetActive(isPlayCam);
			startCamera.SetActive(isStartCam);
		}
	}
}
