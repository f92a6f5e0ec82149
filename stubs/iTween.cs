// Stand-in for the iTween tweening library: MoveTo and ValueTo with linear easing, advanced
// by the engine's frame loop; onupdate / oncomplete are called by method name on the target
// GameObject's scripts, as iTween does with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only "time" is read among the timing keys: "delay", "easetype" and "looptype" are ignored in
/// this stub, whereas iTween waits out a delay, eases by the given type and can loop or ping-pong.
/// </summary>
public class iTween
{
    public static List<Hashtable> tweens = new List<Hashtable>();
    static readonly List<Tween> running = new List<Tween>();
    static bool hooked;

    class Tween
    {
        public GameObject target;
        public Hashtable args;
        public bool move, isLocal;
        public Vector3 fromV, toV;
        public float fromF, toF, time, start;
    }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        var from = isLocal ? target.transform.localPosition : target.transform.position;
        Add(new Tween { target = target, args = args, move = true, isLocal = isLocal, fromV = from, toV = (Vector3)args["position"] });
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Add(new Tween { target = target, args = args, fromF = Convert.ToSingle(args["from"]), toF = Convert.ToSingle(args["to"]) });
    }

    public static void Stop(GameObject target)
    {
        foreach (var t in running.Where(r => r.target == target).ToList()) { running.Remove(t); tweens.Remove(t.args); }
    }

    public static void Stop()
    {
        running.Clear();
        tweens.Clear();
    }

    static void Add(Tween t)
    {
        if (!hooked) { hooked = true; Engine.FrameHooks += Tick; }
        t.time = t.args.ContainsKey("time") ? Convert.ToSingle(t.args["time"]) : 1f;
        t.start = Time.time;
        running.Add(t);
        tweens.Add(t.args);
    }

    static void Tick()
    {
        foreach (var t in running.ToList())
        {
            if (!running.Contains(t)) continue;
            if (t.target == null) { running.Remove(t); tweens.Remove(t.args); continue; }
            float p = t.time <= 0f ? 1f : Mathf.Clamp01((Time.time - t.start) / t.time);
            if (t.move)
            {
                var v = Vector3.Lerp(t.fromV, t.toV, p);
                if (t.isLocal) t.target.transform.localPosition = v; else t.target.transform.position = v;
            }
            else
            {
                Call(t, "onupdate", t.fromF + (t.toF - t.fromF) * p);
            }
            if (p >= 1f)
            {
                running.Remove(t);
                tweens.Remove(t.args);
                Call(t, "oncomplete", t.args.ContainsKey("oncompleteparams") ? t.args["oncompleteparams"] : null);
            }
        }
    }

    static void Call(Tween t, string key, object arg)
    {
        if (!t.args.ContainsKey(key)) return;
        var target = t.args.ContainsKey(key + "target") ? (GameObject)t.args[key + "target"] : t.target;
        if (target == null) return;
        target.SendMessage((string)t.args[key], arg);
    }
}
