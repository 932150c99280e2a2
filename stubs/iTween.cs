// Stand-in for iTween, the tweening library: ScaleTo, MoveTo and PunchPosition with the keys that src/ gives.
// The tween is a component on its object that runs over "time" seconds of scaled game time, loops
// back and forth with looptype pingPong, and calls "oncomplete" by name on "oncompletetarget" (the
// object itself when none is given) when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    private string type;
    private Hashtable args;
    private Vector3 from, to;
    private float time, delay;
    private double startedAt;

    /// <summary>Takes the pairs as given, whatever a key's type; string keys match whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Changes the local scale, only on the axes given.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "scale", target.transform.localScale).to = Axes(args, target.transform.localScale);
    }

    /// <summary>Moves the object to "position": its local position with "islocal" true, else its world one.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is true;
        Launch(target, args, local ? "movelocal" : "move", local ? target.transform.localPosition : target.transform.position).to = (Vector3)args["position"];
    }

    /// <summary>Shakes the local position by the amounts given and brings it back.</summary>
    public static void PunchPosition(GameObject target, Hashtable args)
    {
        Launch(target, args, "punch", target.transform.localPosition).to = Axes(args, Vector3.zero);
    }

    static iTween Launch(GameObject target, Hashtable args, string type, Vector3 from)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.type == type)
            {
                Destroy(running);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
        tween.from = from;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.startedAt = Engine.clock;
        return tween;
    }

    static Vector3 Axes(Hashtable args, Vector3 given)
    {
        return new Vector3(Axis(args, "x", given.x), Axis(args, "y", given.y), Axis(args, "z", given.z));
    }

    static float Axis(Hashtable args, string key, float given)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : given;
    }

    void Update()
    {
        double elapsed = Engine.clock - startedAt - delay;
        if (elapsed < 0)
        {
            return;
        }
        float t = (float)Math.Min((elapsed + 1e-9) / time, 1);
        Vector3 step = from + (to - from) * t;
        if (type == "scale")
        {
            transform.localScale = step;
        }
        else if (type == "move")
        {
            transform.position = step;
        }
        else if (type == "movelocal")
        {
            transform.localPosition = step;
        }
        else
        {
            transform.localPosition = from + to * (float)(Math.Sin(t * Math.PI * 4) * (1 - t));
        }
        if (t < 1)
        {
            return;
        }
        if (args["looptype"] is LoopType.pingPong)
        {
            (from, to) = (to, from);
            startedAt = Engine.clock - delay;
            return;
        }
        Destroy(this);
        if (args["oncomplete"] is string method)
        {
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
        }
    }
}
