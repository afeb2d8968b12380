/*
 * Plain-class singleton: the first Instance access creates T with its parameterless constructor.
 */
using UnityEngine;

public class Singleton<T> where T : class , new()
{
    protected static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
