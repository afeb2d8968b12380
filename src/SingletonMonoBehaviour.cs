/*
 * Uses the same find-or-create lookup as the destroying variant, but it has no setter and never
 * clears the cached instance.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : class
{
	protected static T m_Instance;

	public static  T ins
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof (T)) as T;
			}
			if (m_Instance == null)
			{
				GameObject obj = new GameObject(typeof (T).Name);
				m_Instance = obj.AddComponent(typeof (T)) as T;
			}
			return m_Instance;
		}
	}
}
