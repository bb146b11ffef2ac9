// Stand-in for the iTween tweening library (not its code): ValueTo, Hash and the two ease types the
// scripts use. A tween is a component on its target that runs on the Unity stand-in's game clock.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear, easeInOutQuad
    }

    float from;
    float to;
    float time;
    float start;
    EaseType easeType;
    string onUpdate;
    string onComplete;

    /// <summary>
    /// Pairs each key with the value after it.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// After "delay", sends "onupdate" with a value eased from "from" to "to" over "time" seconds
    /// each frame, then "oncomplete". Keys are matched without regard to case.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Hashtable keys = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry pair in args)
        {
            keys[pair.Key] = pair.Value;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(keys["from"]);
        tween.to = Convert.ToSingle(keys["to"]);
        tween.time = Convert.ToSingle(keys["time"] ?? 1f);
        tween.start = Time.time + Convert.ToSingle(keys["delay"] ?? 0f);
        object ease = keys["easetype"] ?? EaseType.linear;
        tween.easeType = ease as EaseType? ?? Enum.Parse<EaseType>((string)ease);
        tween.onUpdate = (string)keys["onupdate"];
        tween.onComplete = (string)keys["oncomplete"];
    }

    void Update()
    {
        if (Time.time < start)
        {
            return;
        }
        float t = time > 0f ? (Time.time - start) / time : 1f;
        if (t < 0.9999f)
        {
            Send(onUpdate, from + (to - from) * Ease(t));
            return;
        }
        Send(onUpdate, to);
        gameObject.components.Remove(this);
        destroyed = true;
        Send(onComplete, null);
    }

    float Ease(float t)
    {
        return easeType == EaseType.linear ? t : t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
    }

    void Send(string method, object value)
    {
        if (method != null)
        {
            gameObject.SendMessage(method, value);
        }
    }

    public override string ToString() => "iTween " + onUpdate + " " + from + " to " + to;
}
