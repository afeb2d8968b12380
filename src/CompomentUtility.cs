/*
 * Static helper that returns component T from each GameObject carrying the given tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompomentUtility : MonoBehaviour
{
	public static List<T> FindALLTagComponents<T>(string tag)
	{
    	GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag(tag);
       	
		List<T> list = new List<T>();
    	// A tagged object without T still adds an entry, so the list count matches the
    	// tagged-object count.
    	foreach(var o in taggedObjects)	{	list.Add(o.GetComponent<T>());	}
		return list;
	}
}
