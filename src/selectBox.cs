/*
 * Logs the name of each object that hits this one in 2D physics.
 */
using UnityEngine;

public class selectBox : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.LogWarning(collision.gameObject.name);
	}
}
