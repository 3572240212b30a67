using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one run at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game through the start's own scene and host loop, with its own saved-data file. Statics are
/// put back to their first values, as a new process would have them.
/// </summary>
public sealed class GameRun
{
	static readonly List<(FieldInfo field, object value)> firstValues = new[] { typeof(MainGameManager).Assembly, typeof(Host).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsInitOnly && !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToList();

	public readonly string Prefs;
	public readonly StringWriter Output = new StringWriter();

	public GameRun(string prefs = null, string level = Scenes.First)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid() + ".prefs");
		foreach (var (field, value) in firstValues) field.SetValue(null, value);
		Host.Reset();
		PlayerPrefs.Path = Prefs;
		Console.SetOut(Output);
		Program.Start(level);
	}

	/// <summary>The same device started again: the saved data stays, everything else is new.</summary>
	public GameRun Restart() { return new GameRun(Prefs); }

	/// <summary>Runs typed commands, one a line.</summary>
	public GameRun Do(params string[] commands)
	{
		foreach (var line in commands) Program.Execute(line);
		return this;
	}

	/// <summary>Waits through the info and logo screens to the menu.</summary>
	public GameRun ToMenu() { return Do("wait 4.6"); }

	/// <summary>From the menu: the shop, the skin's button, a purchase the test pays, Buy, and back to the menu.</summary>
	public GameRun BuySkin(string button)
	{
		Do("tap SceneMenu Button_SkinShop", "wait 0.5", "tap SkinShop " + button, "wait 0.5");
		PGManUnity_Android.PayNextPurchase();
		return Do("tap SkinShop Button_Buy", "wait 0.5", "tap SkinShop Button_ShopClose", "wait 0.5");
	}

	public GameObject this[string address] { get { return Program.Find(address); } }
	public T Get<T>(string address) { return this[address].GetComponent<T>(); }
	public string Text(string address) { return Get<UILabel>(address).text; }
	public bool Shown(string address) { return this[address] != null && this[address].activeInHierarchy; }

	/// <summary>The classic game's left sum read off the screen: the button (0 left, 1 centre, 2 right) that shows it.</summary>
	public int ClassicSumButton()
	{
		const string quiz = "04_Game/QuizLeftController/";
		int a = int.Parse(Text(quiz + "LeftNumberLabel")), b = int.Parse(Text(quiz + "RightNumberLabel"));
		string sign = Get<UISprite>(quiz + "CalIcon").spriteName;
		string answer = (sign.EndsWith("Plus") ? a + b : sign.EndsWith("Minus") ? a - b : a * b).ToString();
		return Enumerable.Range(0, 3).First(i => Text(quiz + "Button_" + i + "/_numberLabel") == answer);
	}

	/// <summary>The tap on the classic game's left button that shows the sum's answer, or (wrong) on one that does not.</summary>
	public string ClassicSumTap(bool right)
	{
		int answer = ClassicSumButton();
		return "tap 04_Game/QuizLeftController " + new[] { "ButtonLeft", "ButtonCenter", "ButtonRight" }[right ? answer : (answer + 1) % 3];
	}
}
