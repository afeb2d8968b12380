/*
 * Singleton component tied to the scene. ins returns the cached T, else finds one in the scene,
 * else creates a new GameObject that carries T. OnDestroy and OnApplicationQuit clear the cache,
 * so the next access searches again.
 */
using UnityEngine;

public class SingletonDestroyMonoBehaviour<T> : MonoBehaviour where T : class
{
	protected static T m_Instance;
	public static   T ins
	{
		get
		{
			if (m_Instance == null) { m_Instance = FindObjectOfType(typeof (T)) as T; }
			if (m_Instance == null)
			{
				GameObject obj = new GameObject(typeof (T).Name);
				m_Instance = obj.AddComponent(typeof (T)) as T;
			}
			return m_Instance;
		}
		set { m_Instance = value; }
	}
	/// <summary>
	/// Subclasses override initial for setup, which keeps this Awake hook in place.
	/// </summary>
	protected virtual void Awake() { initial();	}
	protected virtual void OnApplicationQuit()	{	m_Instance = null;	}
	protected virtual void OnDestroy()
	{	
			StopAllCoroutines(); 	// 코루틴 모두 종료
			m_Instance = null;		// 인스턴스 초기화
	}
	protected virtual void initial() {}
}
