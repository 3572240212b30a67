using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's part: loads the first scene (or the PGMan sample with the argument "sample") and runs the host loop
/// with typed input, one command a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Start(args.Length > 0 && args[0] == "sample" ? Scenes.Sample : Scenes.First);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			// As in the player, a script's exception is logged and the game goes on.
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
		}
		// The end of the input is the player closing the app.
		if (!Host.Quit) Application.Quit();
		return 0;
	}

	public static void Start(string level)
	{
		Scenes.Register();
		Host.LoadLevel(level);
		// Every object's Start runs on the first frame, before any touch.
		Host.Frame();
	}

	/// <summary>Runs one typed command; an unknown command or object prints one line that says so.</summary>
	public static void Execute(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		GameObject target = word.Length > 1 ? Find(word[1]) : null;
		switch (word[0])
		{
			case "tap" when word.Length >= 3 && target != null:
				// A touch reaches only a button that a shown screen has.
				string address = Address(target), screen = Regex.Replace(address, @"#\d+|\[\d+\]", "");
				if (target.activeInHierarchy && Scenes.Buttons.Any(b => b.screen == screen && b.methods.Contains(word[2])))
					target.SendMessage(word[2], word.Length > 3 ? Argument(target, word[2], word[3]) : null);
				else
					Console.WriteLine("no button " + word[2] + " on " + address);
				break;
			case "select" when word.Length >= 3 && target != null && target.GetComponent<UIPopupList>() != null:
				target.GetComponent<UIPopupList>().value = string.Join(" ", word.Skip(2));
				break;
			case "key" when word.Length == 2 && word[1] == "escape":
				Host.PressKey(KeyCode.Escape);
				break;
			case "focus" when word.Length == 2 && (word[1] == "on" || word[1] == "off"):
				Host.Broadcast("OnApplicationFocus", word[1] == "on");
				break;
			case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Host.Run(seconds);
				break;
			case "show" when word.Length == 1 || target != null:
				foreach (var root in target != null ? new[] { target.transform } : Host.Objects.Where(o => o.transform.parent == null).Select(o => o.transform).ToArray())
					Show(root);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine(word.Length > 1 && target == null && word[0] != "key" && word[0] != "focus" && word[0] != "wait"
					? "no object " + word[1] : "unknown command: " + line);
				break;
		}
	}

	/// <summary>The path of names from the screen's root; a name that its siblings share gets #1, #2... after the first.</summary>
	public static string Address(GameObject o)
	{
		var t = o.transform;
		var siblings = t.parent == null ? Host.Objects.Where(x => x.transform.parent == null).Select(x => x.transform)
			: Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild);
		int same = siblings.TakeWhile(s => s != t).Count(s => s.gameObject.name == o.name);
		string name = same == 0 ? o.name : o.name + "#" + same;
		return t.parent == null ? name : Address(t.parent.gameObject) + "/" + name;
	}

	/// <summary>An address, or a bare name (the active object of that name first).</summary>
	public static GameObject Find(string address)
	{
		return Host.Objects.FirstOrDefault(o => Address(o) == address)
			?? Host.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == address);
	}

	static object Argument(GameObject target, string method, string text)
	{
		var parameter = target.GetComponents<MonoBehaviour>()
			.SelectMany(c => c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			.Where(m => m.Name == method && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
		return parameter == null || parameter == typeof(string) ? text : Convert.ChangeType(text, parameter, CultureInfo.InvariantCulture);
	}

	static void Show(Transform t)
	{
		if (!t.gameObject.activeInHierarchy) return;
		Console.WriteLine(Describe(t.gameObject));
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i));
	}

	static string Describe(GameObject o)
	{
		var t = o.transform;
		string line = new string(' ', 2 * (Address(o).Count(c => c == '/'))) + Address(o);
		foreach (var c in o.GetComponents<MonoBehaviour>())
		{
			if (c is UILabel label) line += " \"" + label.text + "\"";
			if (c is Text text) line += " \"" + text.text + "\"";
			if (c is UISprite sprite) line += " sprite=" + sprite.spriteName + (sprite.fillAmount != 1 ? " fill=" + sprite.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "");
			if (c is UIWidget w && !w.color.Equals(Color.white)) line += " color=" + w.color;
			if (!(c is UIWidget) && !(c is Text)) line += " [" + c.GetType().Name + "]";
		}
		if (t.localPosition != Vector3.zero) line += " pos=" + t.localPosition;
		if (t.localEulerAngles != Vector3.zero) line += " rot=" + t.localEulerAngles;
		if (t.localScale != Vector3.one) line += " scale=" + t.localScale;
		return line;
	}
}
