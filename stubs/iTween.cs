// Stand-in for the iTween tweening library, written from its callers (see README.md): MoveTo
// really moves the object to the target over "time" seconds of scaled time along the
// easeInOutExpo curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutExpo }

    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
        tween.duration = Convert.ToSingle(args["time"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Math.Min(1f, elapsed / duration);
        transform.position = from + (to - from) * EaseInOutExpo(t);
        if (t >= 1) Destroy(this);
    }

    static float EaseInOutExpo(float t)
    {
        if (t <= 0 || t >= 1) return t;
        return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
    }
}
