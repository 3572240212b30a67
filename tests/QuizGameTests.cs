using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The two-sided quiz games (classic, cognitive, colour, classic two) and the unjoined right-hand quizzes.</summary>
public class QuizGameTests
{
	const string C2 = "08_ClassicTwoGame";
	static readonly string[] Three = { "ButtonLeft", "ButtonCenter", "ButtonRight" }, Ones = { "Button_One", "Button_Two", "Button_Three" },
		Sides = { "Left", "Center", "Right" };

	[Fact]
	public void ClassicSumsAndColourMixing() { Round(Play("Classic", "04_Game"), "04_Game", Three, run => run.ClassicSumButton(), Three, MixAnswer); }

	[Fact]
	public void CognitiveRockPaperScissors() { Round(Play("Cognitive", "06_SRPGame"), "06_SRPGame", Three, r => HandAnswer(r, "Left"), Three, r => HandAnswer(r, "Right")); }

	[Fact]
	public void ColourWordAndInk() { Round(Play("Color", "11_ColorGame"), "11_ColorGame", Ones, r => WordAnswer(r, "Left"), Ones, r => WordAnswer(r, "Right")); }

	[Fact]
	public void ClassicTwoMissingOperandAndMajorityDots() { Round(Play("ClassicTwo", C2), C2, Sides.Select(n => "Button_" + n).ToArray(), OperandAnswer, Dots, DotAnswer); }

	[Fact]
	public void ClassicTwoDivisionTakesOnlyTheExactOperand()
	{
		var run = Play("ClassicTwo", C2);
		for (int i = 0; i < 300; i++)
		{
			string q = C2 + "/QuizLeftController";
			Func<string, int> at = a => int.Parse(run.Text(q + a));
			int b = at("/_right_Number"), c = at("/_result_Number");
			// "? ÷ 4 = 6": 26 also gives 6 in whole numbers, but only 24 is right.
			int near = Sprite(run, q + "/_callIcon").EndsWith("Divide") ? Array.FindIndex(Sides, n => at("/_button_" + n + "_Number") is int x && x != b * c && x / b == c) : -1;
			run.Do("tap " + q + " Button_" + Sides[near >= 0 ? near : OperandAnswer(run)]);
			if (near >= 0)
			{
				Assert.Equal("game_Heart_Num_4", Heart(run, C2));
				return;
			}
		}
		Assert.Fail("no division with a near operand came up");
	}

	[Fact]
	public void UnansweredSidesCostAHeartWhenTheirTimersRunOut()
	{
		foreach (var (mode, panel, left) in new[] { ("Classic", "04_Game", "ButtonLeft"), ("Cognitive", "06_SRPGame", "ButtonLeft"),
			("Color", "11_ColorGame", "Button_One"), ("ClassicTwo", C2, "Button_Left") })
		{
			var run = Play(mode, panel).Do("wait 4.4");
			Assert.Equal("game_Heart_Num_5", Heart(run, panel));
			Assert.False(run.Shown(panel + "/_resultLeft") || run.Shown(panel + "/_resultRight"));
			run.Do("wait 0.15");
			Assert.Equal("game_Heart_Num_3", Heart(run, panel));
			Assert.True(run.Shown(panel + "/_resultLeft/_timeUP") && run.Shown(panel + "/_resultRight/_timeUP"));
			// During the half-second pause after a time-out the buttons do nothing; then each side has its full time again.
			run.Do("tap " + panel + "/QuizLeftController " + left, "wait 4.5");
			Assert.Equal("game_Heart_Num_3", Heart(run, panel));
			run.Do("wait 5.6");
			Assert.True(run.Shown("SceneResult"), mode);
			Assert.Equal("0", run.Text("SceneResult/Label_TotalScore"));
		}
	}

	// ---- the unjoined right-hand quizzes, put on the classic two panel and driven by taps ----

	[Fact]
	public void MajorityTileQuizDriven()
	{
		var (run, q) = Join<ClassicTwoQuizRightController>();
		Func<int, string> tile = i => Sprite(run, q + "/_color_Sprite[" + i + "]");
		Func<string> most = () => Enumerable.Range(0, 9).GroupBy(tile).OrderByDescending(g => g.Count()).First().Key;
		Driven(run, q, "0 1 2 3 4 5 6 7 8", n => tile(int.Parse(n)) == most());
	}

	[Fact]
	public void StackedBarQuizDriven()
	{
		var (run, q) = Join<ClassicTwoQuizRightControllerNEW>();
		Func<string, UISprite> S = a => run.Get<UISprite>(q + "/" + a);
		// The shown stack, bottom up: each bar's width (300, 240 ... 60 are sprites top_0 ... top_4) and colour.
		Driven(run, q, "Left Center Right", side => Enumerable.Range(0, 5).Where(i => run.Shown(q + "/_sideView[" + i + "]")).All(i =>
			S("_button" + side + "[" + i + "]").spriteName == "calassic2_top_" + (300 - S("_sideView[" + i + "]").width) / 60
			&& Near(S("_button" + side + "[" + i + "]").color, S("_sideView[" + i + "]").color)));
	}

	[Fact]
	public void ShapePairQuizDriven()
	{
		var (run, q) = Join<newClassicTwoRightManager>();
		Func<string, string, bool> same = (a, b) => Sprite(run, q + a) == Sprite(run, q + b) && Near(run.Get<UISprite>(q + a).color, run.Get<UISprite>(q + b).color);
		Func<string, float> turn = a => run[q + a].transform.localEulerAngles.z;
		Driven(run, q, "Left Center Right", side => same("/_leftObject", "/_button_" + side + "[0]") && same("/_rightObject", "/_button_" + side + "[1]")
			&& turn("/_right_Transform") == turn("/_button_" + side + "_Transform"));
	}

	/// <summary>A button that looks like the shown quiz scores on the right; one that does not costs a heart.</summary>
	static void Driven(GameRun run, string quiz, string buttons, Func<string, bool> looksRight)
	{
		var all = buttons.Split(' ');
		// No screen shows these quizzes: their buttons are driven as a scene would wire them.
		Action<string> tap = b => run[quiz].SendMessage("Button_" + b);
		tap(all.First(looksRight));
		Assert.Equal("1", run.Text(C2 + "/scoreBoard/_rightLabel"));
		Assert.Equal("game_Heart_Num_5", Heart(run, C2));
		// Nine tiles of one colour have no wrong one: a right tap draws new ones.
		while (all.All(looksRight)) tap(all[0]);
		tap(all.First(b => !looksRight(b)));
		Assert.Equal("game_Heart_Num_4", Heart(run, C2));
	}

	// ---- reading the screen as a player ----

	/// <summary>Mode select, slide-in, the tutorial that takes a touch only after 3 s, the countdown 3-2-1, play.</summary>
	static GameRun Play(string mode, string panel)
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_" + mode, "wait 1", "tap " + panel + " Button_Tutorial");
		Assert.Equal(Vector3.zero, run[panel].transform.localPosition);
		Assert.False(run.Shown("GameCountdown"));
		run.Do("wait 3");
		// The tutorial's labels lie under it and hide with it.
		Assert.True(run.Shown(panel + "/tutorialScene/_tutorial_Title") && run.Shown(panel + "/_touchLabel"));
		run.Do("tap " + panel + " Button_Tutorial");
		Assert.Equal("game_Count_Num_3", Sprite(run, "GameCountdown/countNum"));
		run.Do("wait 3.1");
		Assert.False(run.Shown("GameCountdown") || run.Shown(panel + "/tutorialScene"));
		return run;
	}

	/// <summary>
	/// Right answers score one point each on their side (no combo out of training), a wrong one on either side costs a
	/// heart, and the fifth lost heart opens the result with the round's scores.
	/// </summary>
	static void Round(GameRun run, string panel, string[] lb, Func<GameRun, int> left, string[] rb, Func<GameRun, int> right)
	{
		Action<int> L = k => run.Do("tap " + panel + "/QuizLeftController " + lb[(left(run) + k) % lb.Length]);
		Action<int> R = k => run.Do("tap " + panel + "/QuizRightController " + rb[(right(run) + k) % rb.Length]);
		L(0); L(0); R(0);
		Assert.Equal("2 1 3", Texts(run, panel + "/scoreBoard/_", "Label", "left", "right", "total"));
		L(1);
		Assert.Equal("game_Heart_Num_4", Heart(run, panel));
		R(1);
		Assert.Equal("game_Heart_Num_3", Heart(run, panel));
		L(2); R(1);
		Assert.False(run.Shown("SceneResult"));
		L(1);
		Assert.Equal("game_Heart_Num_0", Heart(run, panel));
		Assert.True(run.Shown("SceneResult"));
		Assert.Equal("2 1 3", Texts(run, "SceneResult/Label_", "Score", "Left", "Right", "Total"));
	}

	static string Texts(GameRun run, string before, string after, params string[] names) => string.Join(" ", names.Select(n => run.Text(before + n + after)));
	static string Heart(GameRun run, string panel) => Sprite(run, panel + "/heartController/heartNum");
	static string Sprite(GameRun run, string address) => run.Get<UISprite>(address).spriteName;
	static bool Near(Color a, Color b) => Math.Abs(a.r - b.r) + Math.Abs(a.g - b.g) + Math.Abs(a.b - b.b) < 0.03f;
	static Color Rgb(int r, int g, int b) => new Color(r / 255f, g / 255f, b / 255f);
	static int ButtonOf(GameRun run, Color colour, params string[] buttons) => Array.FindIndex(buttons, a => Near(run.Get<UISprite>(a).color, colour));

	// Yellow, blue, red and their mixes: yellow+blue green, yellow+red orange, blue+red violet.
	static readonly Color[] Paint = { Rgb(255, 255, 0), Rgb(39, 114, 178), Rgb(255, 0, 0), Rgb(255, 145, 0), Rgb(113, 54, 151), Rgb(0, 142, 91) };

	static int MixAnswer(GameRun run)
	{
		const string q = "04_Game/QuizRightController/";
		int a = Array.FindIndex(Paint, p => Near(p, run.Get<UISprite>(q + "_leftColor").color));
		int b = Array.FindIndex(Paint, p => Near(p, run.Get<UISprite>(q + "_rightColor").color));
		int mix = a == b ? a : a + b == 1 ? 5 : a + b == 2 ? 3 : 4;
		return ButtonOf(run, Paint[mix], q + "Button_0/_foreGround", q + "Button_1/_foreGround", q + "Button_2/_foreGround");
	}

	/// <summary>The buttons are scissors, rock, paper; each beats the one before it.</summary>
	static int HandAnswer(GameRun run, string side)
	{
		string q = "06_SRPGame/Quiz" + side + "Controller/";
		int shown = "SRP".IndexOf(Sprite(run, q + "CalIcon").Last());
		string ask = Sprite(run, q + "CalText");
		return ask.EndsWith("Win") ? (shown + 1) % 3 : ask.EndsWith("Lose") ? (shown + 2) % 3 : shown;
	}

	static readonly string[] Words = { "Black", "Red", "Green", "Blue", "Yellow", "Purple", "Orange" };
	static readonly Color[] Inks = { Rgb(0, 0, 0), Rgb(255, 0, 0), Rgb(0, 142, 91), Rgb(39, 114, 178), Rgb(255, 255, 0), Rgb(113, 54, 151), Rgb(255, 145, 0) };

	/// <summary>The colour the word names, whatever its ink.</summary>
	static int WordAnswer(GameRun run, string side)
	{
		string q = "11_ColorGame/Quiz" + side + "Controller/", word = Sprite(run, q + "_sprite_Text");
		var colour = Inks[Array.IndexOf(Words, word.Substring(word.LastIndexOf('_') + 1))];
		return ButtonOf(run, colour, q + "_button_ONE", q + "_button_TWO", q + "_button_THREE");
	}

	static int OperandAnswer(GameRun run)
	{
		const string q = C2 + "/QuizLeftController/";
		int b = int.Parse(run.Text(q + "_right_Number")), c = int.Parse(run.Text(q + "_result_Number"));
		string op = Sprite(run, q + "_callIcon");
		string answer = (op.EndsWith("Plus") ? c - b : op.EndsWith("Minus") ? c + b : op.EndsWith("Multi") ? c / b : c * b).ToString();
		return Array.FindIndex(Sides, n => run.Text(q + "_button_" + n + "_Number") == answer);
	}

	static readonly string[] Dots = { "Button_RED", "Button_BLUE", "Button_YELLOW", "Button_GREEN" };
	static readonly Color[] DotColours = { Rgb(234, 75, 68), Rgb(62, 85, 255), Rgb(240, 219, 91), Rgb(56, 189, 58) };

	static int DotAnswer(GameRun run)
	{
		var shown = Enumerable.Range(0, 24).Select(i => C2 + "/QuizRightController/_colorDotObject[" + i + "]").Where(run.Shown)
			.Select(a => run.Get<UISprite>(a).color).ToArray();
		return Enumerable.Range(0, 4).OrderByDescending(i => shown.Count(c => Near(c, DotColours[i]))).First();
	}

	/// <summary>
	/// Opens classic two (hearts and score board set, the tutorial up so no clock runs) and puts a T on a new object of
	/// its panel, wired as the start would: the panel's score board, hearts, right timer and result; children for the rest.
	/// </summary>
	static (GameRun, string) Join<T>() where T : MonoBehaviour
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_ClassicTwo", "wait 1");
		var quiz = new GameObject(typeof(T).Name + "Joined").AddComponent<T>();
		quiz.transform.parent = run[C2].transform;
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (f.GetValue(quiz) is Array slots)
				for (int i = 0; i < slots.Length; i++) slots.SetValue(Child(quiz, f.Name + "[" + i + "]", f.FieldType.GetElementType()), i);
			else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(UISprite))
				f.SetValue(quiz, Child(quiz, f.Name, f.FieldType));
			else
				f.SetValue(quiz, Host.Objects.Where(o => Program.Address(o).StartsWith(C2 + "/")).Select(o => o.GetComponent(f.FieldType)).First(c => c != null));
		}
		typeof(T).GetMethod("init").Invoke(quiz, null);
		return (run, C2 + "/" + quiz.name);
	}

	static object Child(MonoBehaviour owner, string name, Type type)
	{
		var go = new GameObject(name) { transform = { parent = owner.transform } };
		return type == typeof(Transform) ? go.transform : (object)go.AddComponent(type);
	}
}
