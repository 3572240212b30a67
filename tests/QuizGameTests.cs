using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The two-sided quiz games (classic, cognitive, colour, classic two) and the unjoined right-hand quizzes.</summary>
public class QuizGameTests
{
	static readonly string[] Three = { "ButtonLeft", "ButtonCenter", "ButtonRight" };

	[Fact]
	public void ClassicSumsAndColourMixing() { Round(Play("Classic", "04_Game"), "04_Game", Three, SumAnswer, Three, MixAnswer); }

	[Fact]
	public void CognitiveRockPaperScissors() { Round(Play("Cognitive", "06_SRPGame"), "06_SRPGame", Three, r => HandAnswer(r, "Left"), Three, r => HandAnswer(r, "Right")); }

	[Fact]
	public void ColourWordAndInk()
	{
		var buttons = new[] { "Button_One", "Button_Two", "Button_Three" };
		Round(Play("Color", "11_ColorGame"), "11_ColorGame", buttons, r => WordAnswer(r, "Left"), buttons, r => WordAnswer(r, "Right"));
	}

	[Fact]
	public void ClassicTwoMissingOperandAndMajorityDots()
	{
		Round(Play("ClassicTwo", "08_ClassicTwoGame"), "08_ClassicTwoGame", new[] { "Button_Left", "Button_Center", "Button_Right" }, OperandAnswer, Dots, DotAnswer);
	}

	[Fact]
	public void UnansweredSidesCostAHeartWhenTheirTimersRunOut()
	{
		foreach (var (mode, panel, left) in new[] { ("Classic", "04_Game", "ButtonLeft"), ("Cognitive", "06_SRPGame", "ButtonLeft"),
			("Color", "11_ColorGame", "Button_One"), ("ClassicTwo", "08_ClassicTwoGame", "Button_Left") })
		{
			var run = Play(mode, panel).Do("wait 4.4");
			Assert.Equal("game_Heart_Num_5", Heart(run, panel));
			run.Do("wait 0.15");
			Assert.Equal("game_Heart_Num_3", Heart(run, panel));
			Assert.True(run.Shown(panel + "/leftTimerController/_resultLeft/_timeUP") && run.Shown(panel + "/rightTimerController/_resultRight/_timeUP"));
			// During the half-second pause after a time-out the buttons do nothing.
			run.Do("tap " + panel + "/QuizLeftController " + left);
			Assert.Equal("game_Heart_Num_3", Heart(run, panel));
			run.Do("wait 4.5");
			Assert.Equal("game_Heart_Num_3", Heart(run, panel));
			run.Do("wait 0.6", "wait 5");
			Assert.True(run.Shown("SceneResult"), mode);
			Assert.Equal("0", run.Text("SceneResult/Label_TotalScore"));
		}
	}

	// ---- the unjoined right-hand quizzes, put on the classic two panel and driven by taps ----

	[Fact]
	public void MajorityTileQuizDriven()
	{
		var (run, quiz) = Join<ClassicTwoQuizRightController>();
		Func<string[]> tiles = () => Enumerable.Range(0, 9).Select(i => Sprite(run, "08_ClassicTwoGame/" + quiz.name + "/_color_Sprite[" + i + "]")).ToArray();
		Func<string[], string> most = t => t.GroupBy(x => x).OrderByDescending(g => g.Count()).First().Key;
		while (tiles().Distinct().Count() < 2) run.Do("tap " + quiz.name + " Button_0");
		int score = int.Parse(run.Text("08_ClassicTwoGame/scoreBoard/_rightLabel"));
		run.Do("tap " + quiz.name + " Button_" + Array.IndexOf(tiles(), most(tiles())));
		Assert.Equal((score + 1).ToString(), run.Text("08_ClassicTwoGame/scoreBoard/_rightLabel"));
		while (tiles().Distinct().Count() < 2) run.Do("tap " + quiz.name + " Button_0");
		run.Do("tap " + quiz.name + " Button_" + Array.FindIndex(tiles(), x => x != most(tiles())));
		Assert.Equal("game_Heart_Num_4", Heart(run, "08_ClassicTwoGame"));
	}

	[Fact]
	public void StackedBarQuizDriven()
	{
		var (run, quiz) = Join<ClassicTwoQuizRightControllerNEW>();
		string at = "08_ClassicTwoGame/" + quiz.name + "/";
		// The shown stack: each bar's width (300, 240 ... 60 are sprites top_0 ... top_4) and colour, bottom up.
		Driven(run, quiz.name, side => Enumerable.Range(0, 5).Where(i => run.Shown(at + "_sideView[" + i + "]")).All(i =>
			Sprite(run, at + "_button" + side + "[" + i + "]") == "calassic2_top_" + (300 - run.Get<UISprite>(at + "_sideView[" + i + "]").width) / 60
			&& Near(run.Get<UISprite>(at + "_button" + side + "[" + i + "]").color, run.Get<UISprite>(at + "_sideView[" + i + "]").color)));
	}

	[Fact]
	public void ShapePairQuizDriven()
	{
		var (run, quiz) = Join<newClassicTwoRightManager>();
		string at = "08_ClassicTwoGame/" + quiz.name + "/";
		Func<string, string, bool> same = (a, b) => Sprite(run, at + a) == Sprite(run, at + b) && Near(run.Get<UISprite>(at + a).color, run.Get<UISprite>(at + b).color);
		Driven(run, quiz.name, side => same("_leftObject", "_button_" + side + "[0]") && same("_rightObject", "_button_" + side + "[1]")
			&& run[at + "_right_Transform"].transform.localEulerAngles.z == run[at + "_button_" + side + "_Transform"].transform.localEulerAngles.z);
	}

	/// <summary>The button that looks like the shown quiz scores on the right; one that does not costs a heart.</summary>
	static void Driven(GameRun run, string quiz, Func<string, bool> looksRight)
	{
		var sides = new[] { "Left", "Center", "Right" };
		run.Do("tap " + quiz + " Button_" + sides.First(looksRight));
		Assert.Equal("1", run.Text("08_ClassicTwoGame/scoreBoard/_rightLabel"));
		Assert.Equal("game_Heart_Num_5", Heart(run, "08_ClassicTwoGame"));
		run.Do("tap " + quiz + " Button_" + sides.First(s => !looksRight(s)));
		Assert.Equal("game_Heart_Num_4", Heart(run, "08_ClassicTwoGame"));
		Assert.Equal("1", run.Text("08_ClassicTwoGame/scoreBoard/_rightLabel"));
	}

	// ---- reading the screen as a player ----

	/// <summary>Mode select, slide-in, the tutorial that takes a touch only after 3 s, the countdown 3-2-1, play.</summary>
	static GameRun Play(string mode, string panel)
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_" + mode, "wait 1");
		Assert.Equal(Vector3.zero, run[panel].transform.localPosition);
		Assert.True(run.Shown(panel + "/tutorialScene"));
		run.Do("tap " + panel + " Button_Tutorial");
		Assert.False(run.Shown("GameCountdown"));
		run.Do("wait 3");
		Assert.True(run.Shown(panel + "/_touchLabel"));
		run.Do("tap " + panel + " Button_Tutorial");
		Assert.Equal("game_Count_Num_3", run.Get<UISprite>("GameCountdown/countNum").spriteName);
		run.Do("wait 1.1");
		Assert.Equal("game_Count_Num_2", run.Get<UISprite>("GameCountdown/countNum").spriteName);
		run.Do("wait 2");
		Assert.False(run.Shown("GameCountdown"));
		Assert.False(run.Shown(panel + "/tutorialScene"));
		Assert.Equal("game_Heart_Num_5", Heart(run, panel));
		return run;
	}

	/// <summary>
	/// Right answers score one point each on their side (no combo out of training), a wrong one on either side costs a
	/// heart, and the fifth lost heart opens the result with the round's scores.
	/// </summary>
	static void Round(GameRun run, string panel, string[] leftButtons, Func<GameRun, int> left, string[] rightButtons, Func<GameRun, int> right)
	{
		string l = "tap " + panel + "/QuizLeftController ", r = "tap " + panel + "/QuizRightController ";
		run.Do(l + leftButtons[left(run)]).Do(l + leftButtons[left(run)]).Do(r + rightButtons[right(run)]);
		Assert.Equal("2", run.Text(panel + "/scoreBoard/_leftLabel"));
		Assert.Equal("1", run.Text(panel + "/scoreBoard/_rightLabel"));
		Assert.Equal("3", run.Text(panel + "/scoreBoard/_totalLabel"));
		Assert.Equal("game_Heart_Num_5", Heart(run, panel));
		run.Do(l + leftButtons[(left(run) + 1) % leftButtons.Length]);
		Assert.Equal("game_Heart_Num_4", Heart(run, panel));
		run.Do(r + rightButtons[(right(run) + 1) % rightButtons.Length]);
		Assert.Equal("game_Heart_Num_3", Heart(run, panel));
		Assert.Equal("3", run.Text(panel + "/scoreBoard/_totalLabel"));
		run.Do(l + leftButtons[(left(run) + 2) % leftButtons.Length]).Do(r + rightButtons[(right(run) + 1) % rightButtons.Length]);
		Assert.Equal("game_Heart_Num_1", Heart(run, panel));
		Assert.False(run.Shown("SceneResult"));
		run.Do(l + leftButtons[(left(run) + 1) % leftButtons.Length]);
		Assert.Equal("game_Heart_Num_0", Heart(run, panel));
		Assert.True(run.Shown("SceneResult"));
		Assert.Equal(new[] { "2", "1", "3" }, new[] { "Left", "Right", "Total" }.Select(s => run.Text("SceneResult/Label_" + s + "Score")));
	}

	static string Heart(GameRun run, string panel) { return run.Get<UISprite>(panel + "/heartController/heartNum").spriteName; }

	static string Sprite(GameRun run, string address) { return run.Get<UISprite>(address).spriteName; }

	static bool Near(Color a, Color b) { return Math.Abs(a.r - b.r) + Math.Abs(a.g - b.g) + Math.Abs(a.b - b.b) < 0.03f; }

	static Color Rgb(int r, int g, int b) { return new Color(r / 255f, g / 255f, b / 255f); }

	static int ButtonOf(GameRun run, string[] addresses, Color colour)
	{
		return Array.FindIndex(addresses, a => Near(run.Get<UISprite>(a).color, colour));
	}

	static int SumAnswer(GameRun run)
	{
		const string q = "04_Game/QuizLeftController/";
		int a = int.Parse(run.Text(q + "LeftNumberLabel")), b = int.Parse(run.Text(q + "RightNumberLabel"));
		string op = Sprite(run, q + "CalIcon");
		string answer = (op.EndsWith("Plus") ? a + b : op.EndsWith("Minus") ? a - b : a * b).ToString();
		return Array.FindIndex(new[] { 0, 1, 2 }, i => run.Text(q + "Button_" + i + "/_numberLabel") == answer);
	}

	// Yellow, blue, red and their mixes: yellow+blue green, yellow+red orange, blue+red violet.
	static readonly Color[] Paint = { Rgb(255, 255, 0), Rgb(39, 114, 178), Rgb(255, 0, 0), Rgb(255, 145, 0), Rgb(113, 54, 151), Rgb(0, 142, 91) };

	static int MixAnswer(GameRun run)
	{
		const string q = "04_Game/QuizRightController/";
		int a = Array.FindIndex(Paint, p => Near(p, run.Get<UISprite>(q + "_leftColor").color));
		int b = Array.FindIndex(Paint, p => Near(p, run.Get<UISprite>(q + "_rightColor").color));
		int mix = a == b ? a : a + b == 1 ? 5 : a + b == 2 ? 3 : 4;
		return ButtonOf(run, new[] { 0, 1, 2 }.Select(i => q + "Button_" + i + "/_foreGround").ToArray(), Paint[mix]);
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
		return ButtonOf(run, new[] { "ONE", "TWO", "THREE" }.Select(n => q + "_button_" + n).ToArray(), colour);
	}

	static int OperandAnswer(GameRun run)
	{
		const string q = "08_ClassicTwoGame/QuizLeftController/";
		int b = int.Parse(run.Text(q + "_right_Number")), c = int.Parse(run.Text(q + "_result_Number"));
		string op = Sprite(run, q + "_callIcon");
		string answer = (op.EndsWith("Plus") ? c - b : op.EndsWith("Minus") ? c + b : op.EndsWith("Multi") ? c / b : c * b).ToString();
		return Array.FindIndex(new[] { "Left", "Center", "Right" }, n => run.Text(q + "_button_" + n + "_Number") == answer);
	}

	static readonly string[] Dots = { "Button_RED", "Button_BLUE", "Button_YELLOW", "Button_GREEN" };
	static readonly Color[] DotColours = { Rgb(234, 75, 68), Rgb(62, 85, 255), Rgb(240, 219, 91), Rgb(56, 189, 58) };

	static int DotAnswer(GameRun run)
	{
		var shown = Enumerable.Range(0, 24).Select(i => "08_ClassicTwoGame/QuizRightController/_colorDotObject[" + i + "]").Where(run.Shown)
			.Select(a => run.Get<UISprite>(a).color).ToArray();
		return Enumerable.Range(0, 4).OrderByDescending(i => shown.Count(c => Near(c, DotColours[i]))).First();
	}

	/// <summary>
	/// Opens classic two (its hearts, score board and right timer set up, the tutorial still up so no clock runs) and
	/// puts a T on a new object of the panel, its fields given as the start's wiring would: the panel's score board,
	/// hearts, right timer and right result, and children for its sprites and transforms. Then its init.
	/// </summary>
	static (GameRun, T) Join<T>() where T : MonoBehaviour
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_ClassicTwo", "wait 1");
		var panel = run["08_ClassicTwoGame"];
		var quiz = new GameObject(typeof(T).Name + "Joined").AddComponent<T>();
		quiz.transform.parent = panel.transform;
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (f.GetValue(quiz) is Array slots)
				for (int i = 0; i < slots.Length; i++) slots.SetValue(Child(quiz, f.Name + "[" + i + "]", f.FieldType.GetElementType()), i);
			else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(UISprite))
				f.SetValue(quiz, Child(quiz, f.Name, f.FieldType));
			else
				f.SetValue(quiz, Host.Objects.Where(o => Program.Address(o).StartsWith("08_ClassicTwoGame/")).Select(o => o.GetComponent(f.FieldType)).First(c => c != null));
		}
		typeof(T).GetMethod("init").Invoke(quiz, null);
		return (run, quiz);
	}

	static object Child(MonoBehaviour owner, string name, Type type)
	{
		var go = new GameObject(name);
		go.transform.parent = owner.transform;
		return type == typeof(Transform) ? go.transform : (object)go.AddComponent(type);
	}
}
