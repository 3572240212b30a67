// Small working replacement for NGUI's widgets: only the members the game calls.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width;
	public int height;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;
	float _fillAmount = 1f;

	// Kept within 0..1, as NGUI's sprite keeps it.
	public float fillAmount
	{
		get { return _fillAmount; }
		set { _fillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UIPopupList : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string _value;

	// Setting a different value calls every onChange delegate.
	public string value
	{
		get { return _value; }
		set
		{
			if (_value == value) return;
			_value = value;
			foreach (EventDelegate d in onChange.ToArray()) d.Execute();
		}
	}
}

public class EventDelegate
{
	MonoBehaviour _target;
	string _methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		_target = target;
		_methodName = methodName;
	}

	// Calls the named method (public or private, no arguments) on the target.
	public void Execute()
	{
		if (_target == null || string.IsNullOrEmpty(_methodName)) return;
		MethodInfo m = Host.FindMethod(_target.GetType(), _methodName);
		if (m != null && m.GetParameters().Length == 0) m.Invoke(_target, null);
	}
}
