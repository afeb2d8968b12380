using UnityEngine;

/// <summary>
/// 슈퍼 매니저
/// </summary>
public class SuperManager : SingletonDestroyMonoBehaviour<SuperManager> 
{
	void Awake()
	{
		// The copy whose Awake finds another instance destroys itself, so the earlier one survives
		// scene loads.
		DontDestroyOnLoad(this);

		//요기는 씬 하나에서 가지고 있을 수 있는 오브젝트의 개수를 지정하는것 우리는 1보다 크다면 (즉, '2'라면!)
		//오브젝트를 삭제한다는 뜻입니다
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			//오브젝트 삭제
			Destroy(gameObject);
		}
	}
}
