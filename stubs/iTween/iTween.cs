// Stand-in for the iTween tween library: a small working replacement of ValueTo, ScaleTo, ScaleBy and
// RotateBy with the Hashtable keys the game passes. Each tween is a component on the tweened object that
// advances every frame and calls its onupdate/oncomplete methods through SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutQuart,
        easeOutExpo
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    private enum Kind
    {
        Value,
        Scale,
        Rotate
    }

    private Kind _kind;
    private Hashtable _args;
    private Vector3 _from;
    private Vector3 _to;
    private bool _isFloat;
    private bool _isLocal;
    private float _time;
    private float _elapsed;
    private EaseType _easeType;
    private LoopType _loopType;
    private bool _reverse;
    private bool _done;

    /// <summary>
    /// Tweens from "from" to "to" (float, int or Vector3) and sends each value to onupdate (a float
    /// for numbers, a Vector3 for vectors).
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Value, ToVector(args["from"]), ToVector(args["to"]));
    }

    /// <summary>
    /// Tweens the local scale to "scale", or to "x", "y", "z" (axes not given keep their value).
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var from = target.transform.localScale;
        var to = args["scale"] is Vector3 scale ? scale : new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        Launch(target, args, Kind.Scale, from, to);
    }

    /// <summary>
    /// Multiplies the local scale by "x", "y", "z" (default 1).
    /// </summary>
    public static void ScaleBy(GameObject target, Hashtable args)
    {
        var from = target.transform.localScale;
        Launch(target, args, Kind.Scale, from, Vector3.Scale(from, new Vector3(Get(args, "x", 1), Get(args, "y", 1), Get(args, "z", 1))));
    }

    /// <summary>
    /// Turns by "x", "y", "z" full turns (360 degrees each), the local rotation when "islocal" is true,
    /// else the world one.
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        var from = args["islocal"] is true ? target.transform.localEulerAngles : target.transform.eulerAngles;
        Launch(target, args, Kind.Rotate, from, from + 360 * new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)));
    }

    private static void Launch(GameObject target, Hashtable args, Kind kind, Vector3 from, Vector3 to)
    {
        var tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._args = args;
        tween._from = from;
        tween._to = to;
        tween._isFloat = kind == Kind.Value && !(args["from"] is Vector3);
        tween._isLocal = args["islocal"] is true;
        tween._time = Get(args, "time", 1f);
        tween._easeType = Parse(args["easetype"], EaseType.easeOutExpo);
        tween._loopType = Parse(args["looptype"], LoopType.none);
    }

    private static Vector3 ToVector(object value)
    {
        return value is Vector3 vector ? vector : new Vector3(Convert.ToSingle(value), 0, 0);
    }

    private static float Get(Hashtable args, string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private static T Parse<T>(object value, T fallback) where T : struct, Enum
    {
        return value == null ? fallback : value is T t ? t : Enum.Parse<T>(value.ToString(), true);
    }

    private void Update()
    {
        if (_done) return;
        _elapsed += Time.deltaTime;
        var finished = _elapsed >= _time - 1e-5f;
        var progress = finished ? 1f : _elapsed / _time;
        var value = _from + (_to - _from) * Ease(_reverse ? 1f - progress : progress);
        if (_kind == Kind.Scale) transform.localScale = value;
        else if (_kind == Kind.Rotate && _isLocal) transform.localEulerAngles = value;
        else if (_kind == Kind.Rotate) transform.eulerAngles = value;
        Send("onupdate", _kind != Kind.Value ? _args["onupdateparams"] : _isFloat ? value.x : (object)value);
        if (!finished) return;

        if (_loopType == LoopType.none)
        {
            _done = true;
            Destroy(this);
            Send("oncomplete", _args["oncompleteparams"]);
            return;
        }

        _elapsed = Math.Max(0, _elapsed - _time);
        if (_loopType == LoopType.pingPong) _reverse = !_reverse;
    }

    private float Ease(float t)
    {
        switch (_easeType)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeOutQuart:
                return 1f - (float)Math.Pow(1f - t, 4);
            default:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        }
    }

    private void Send(string key, object value)
    {
        if (!(_args[key] is string method)) return;
        var target = _args[key + "target"] as GameObject ?? gameObject;
        target.SendMessage(method, value);
    }
}
