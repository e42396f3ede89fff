// Stand-in for the iTween animation library: a small working replacement written from the game's
// calls. A tween is a component on the object it moves: frame by frame on scaled time it moves
// (world position), scales (local scale) or shakes (local rotation) the object along the axes given
// by "x", "y" and "z", over "time" seconds (1 when not given) with its ease; "looptype" loop
// repeats it until Stop, and at the end "oncomplete" is sent to the object by SendMessage.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInOutBack, easeOutBack }
    public enum LoopType { none, loop }

    enum Kind { Move, Scale, Shake }

    Kind kind;
    Hashtable args;
    float duration, elapsed;
    Vector3 from, to, amount;
    Quaternion startRotation;
    EaseType ease;
    bool loop, stopped;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);

    public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, Kind.Shake, args);

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        foreach (iTween same in target.GetComponents<iTween>().Where(t => t.kind == kind)) same.End();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        tween.loop = args["looptype"] is LoopType l && l == LoopType.loop;
        Transform t = target.transform;
        tween.from = kind == Kind.Move ? t.position : t.localScale;
        tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
        tween.amount = new Vector3(Axis(args, "x", 0), Axis(args, "y", 0), Axis(args, "z", 0));
        tween.startRotation = t.localRotation;
    }

    static float Axis(Hashtable args, string axis, float otherwise) =>
        args.ContainsKey(axis) ? Convert.ToSingle(args[axis]) : otherwise;

    void End()
    {
        stopped = true;
        Destroy(this);
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
        Apply(t);
        if (t < 1) return;
        if (loop)
        {
            elapsed = 0;
            return;
        }
        End();
        if (args["oncomplete"] is string message) gameObject.SendMessage(message);
    }

    void Apply(float t)
    {
        if (kind == Kind.Shake)
        {
            float left = 1 - t;
            transform.localRotation = t >= 1 ? startRotation : startRotation * Quaternion.Euler(
                UnityEngine.Random.Range(-1f, 1f) * amount.x * left,
                UnityEngine.Random.Range(-1f, 1f) * amount.y * left,
                UnityEngine.Random.Range(-1f, 1f) * amount.z * left);
            return;
        }
        Vector3 value = Vector3.LerpUnclamped(from, to, Eased(t));
        if (kind == Kind.Move) transform.position = value;
        else transform.localScale = value;
    }

    float Eased(float t)
    {
        const float back = 1.70158f;
        switch (ease)
        {
            case EaseType.spring:
                return t >= 1 ? 1 : (float)(1 - Math.Cos(t * 4.5 * Math.PI) * Math.Exp(-6 * t));
            case EaseType.easeOutBack:
                float u = t - 1;
                return 1 + (back + 1) * u * u * u + back * u * u;
            case EaseType.easeInOutBack:
                const float b2 = back * 1.525f;
                return t < 0.5f
                    ? (2 * t) * (2 * t) * ((b2 + 1) * 2 * t - b2) / 2
                    : ((2 * t - 2) * (2 * t - 2) * ((b2 + 1) * (2 * t - 2) + b2) + 2) / 2;
            default:
                return t;
        }
    }
}
