// Small working replacement for iTween: the move, scale, rotate-add, punch-scale and shake tweens the game starts.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutExpo, easeOutBack, linear }

	enum Kind { Move, Scale, Rotate, Punch, Shake }

	static readonly List<iTween> _live = new List<iTween>();
	static readonly System.Random _random = new System.Random(1);

	Kind _kind;
	string _tweenName;
	Vector3 _value;          // target (Move, Scale) or amount (Rotate, Punch, Shake)
	Vector3 _start;
	bool _isLocal, _ignoreTimeScale, _hasSpeed, _started, _done;
	float _time = 1f, _speed, _delay, _elapsed;
	EaseType _ease = EaseType.linear;
	string _onComplete;
	GameObject _onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	// Ends the named tween(s) without their oncomplete.
	public static void StopByName(string name)
	{
		foreach (iTween tw in Live()) if (tw._tweenName == name) tw.Stop();
	}

	// A copy of the live tweens, after dropping those whose object was destroyed.
	static List<iTween> Live()
	{
		_live.RemoveAll(tw => !tw || tw._done);
		return new List<iTween>(_live);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (!target) return;
		foreach (iTween old in Live()) if (old._kind == kind && old.gameObject == target) old.Stop();

		// Copied now (keys case-insensitive): the game mutates and reuses its hashtables.
		Hashtable a = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) a[e.Key] = e.Value;

		iTween tw = target.AddComponent<iTween>();
		tw._kind = kind;
		tw._tweenName = a["name"] as string;
		object v = a[kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "amount"];
		if (v is Vector3) tw._value = (Vector3)v;
		if (a["time"] != null) tw._time = Convert.ToSingle(a["time"]);
		if (a["speed"] != null) { tw._hasSpeed = true; tw._speed = Convert.ToSingle(a["speed"]); }
		if (a["delay"] != null) tw._delay = Convert.ToSingle(a["delay"]);
		if (a["islocal"] != null) tw._isLocal = Convert.ToBoolean(a["islocal"]);
		if (a["ignoretimescale"] != null) tw._ignoreTimeScale = Convert.ToBoolean(a["ignoretimescale"]);
		if (a["easetype"] is EaseType) tw._ease = (EaseType)a["easetype"];
		tw._onComplete = a["oncomplete"] as string;
		tw._onCompleteTarget = a["oncompletetarget"] as GameObject;
		if (tw._onCompleteTarget == null) tw._onCompleteTarget = target;
		_live.Add(tw);
	}

	void Update()
	{
		if (_done) return;
		_elapsed += _ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (_elapsed < _delay) return;
		if (!_started) Begin();
		float t = _time > 0f ? (_elapsed - _delay) / _time : 1f;
		if (t > 0.9999f) t = 1f; // summed frame steps fall a hair short of whole durations
		Apply(t);
		if (t < 1f) return;
		Stop();
		if (!string.IsNullOrEmpty(_onComplete) && _onCompleteTarget) _onCompleteTarget.SendMessage(_onComplete);
	}

	// Start values are read when the tween starts (after its delay), as iTween does.
	void Begin()
	{
		_started = true;
		Transform tr = transform;
		switch (_kind)
		{
			case Kind.Move: case Kind.Shake: _start = _isLocal ? tr.localPosition : tr.position; break;
			case Kind.Scale: case Kind.Punch: _start = tr.localScale; break;
			case Kind.Rotate: _start = tr.localEulerAngles; break;
		}
		// With a speed, the duration is distance / speed and the given time is ignored.
		if (_hasSpeed && (_kind == Kind.Move || _kind == Kind.Scale))
			_time = _speed > 0f ? (_value - _start).magnitude / _speed : 0f;
	}

	void Apply(float t)
	{
		Transform tr = transform;
		bool end = t >= 1f;
		switch (_kind)
		{
			case Kind.Move:
				SetPosition(end ? _value : _start + (_value - _start) * Ease(t));
				break;
			case Kind.Scale:
				tr.localScale = end ? _value : _start + (_value - _start) * Ease(t);
				break;
			case Kind.Rotate:
				tr.localEulerAngles = end ? _start + _value : _start + _value * Ease(t);
				break;
			case Kind.Punch: // decaying oscillation around the start scale
				tr.localScale = end ? _start : _start + _value * (MathF.Sin(t * MathF.PI * 4f) * (1f - t));
				break;
			case Kind.Shake: // decaying random offset around the start position
				Vector3 offset = new Vector3(Jitter(_value.x), Jitter(_value.y), Jitter(_value.z)) * (1f - t);
				SetPosition(end ? _start : _start + offset);
				break;
		}
	}

	void SetPosition(Vector3 p)
	{
		if (_isLocal) transform.localPosition = p;
		else transform.position = p;
	}

	static float Jitter(float amount)
	{
		return (float)(_random.NextDouble() * 2.0 - 1.0) * amount;
	}

	float Ease(float t)
	{
		switch (_ease)
		{
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return t < 0.5f ? 0.5f * MathF.Pow(2f, 20f * t - 10f) : 1f - 0.5f * MathF.Pow(2f, 10f - 20f * t);
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			default:
				return t;
		}
	}

	// Ends this tween without its oncomplete.
	void Stop()
	{
		_done = true;
		_live.Remove(this);
		Destroy(this);
	}
}
