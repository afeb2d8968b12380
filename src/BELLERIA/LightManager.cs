using UnityEngine;

namespace BELLERIA
{
	/// <summary>
	/// 라이트 매니저
	/// </summary>
	public class LightManager : SingletonDestroyMonoBehaviour<LightManager>
	{
    }
}
