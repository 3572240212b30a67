/*
 * Tests for the clock quiz, the reasoning game and the daily training, each played through a fresh
 * GameRun with English picked in the menu's language popup, so the titles and labels are compared
 * as English text. The helpers act like a player. The clock's answer is read back from the hand
 * angles. The reasoning hint is turned into three words and matched against each tile's sprite
 * name. The training games are driven through their 20 s ends. Every step is a tap or a timed
 * wait, so the waits encode the games' slide-in, countdown and feedback durations.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClockReasoningTrainingTests
{
	// ---- the player's eyes and hands ----

	static GameRun ToModeSelect()
	{
		return new GameRun().ToMenu().Do("select SceneMenu/_popupLanguage English", "tap SceneMenu Button_Play", "wait 1");
	}

	/// <summary>
	/// Turns a Unity z angle, which grows counter-clockwise, into clockwise degrees from twelve in
	/// [0, 360); e.g. 270 gives 90 and 0 gives 0, and the double modulo keeps the result positive
	/// for any input.
	/// </summary>
	static float Turn(float angle) { return ((360 - angle) % 360 + 360) % 360; }

	/// <summary>Reads the hands: the minute hand gives the minute, the hour hand (less its drift) the hour.</summary>
	static (int hour, int minute) ReadClock(GameRun run)
	{
		// Each 30 degrees of the minute hand is one 5-minute slot, and % 12 folds a full turn back
		// to slot 0; e.g. 90 degrees is slot 3, minute 15.
		int slot = (int)Math.Round(Turn(run["12_ClockGame/_minNiddle"].transform.localEulerAngles.z) / 30) % 12;
		// The hour hand creeps 2.5 degrees per 5-minute slot, so that drift is taken off before
		// rounding; at 3:30 the hand sits at 105 degrees, and 105 - 6 * 2.5 = 90 gives hour 3.
		int hour = (int)Math.Round((Turn(run["12_ClockGame/_hourNiddle"].transform.localEulerAngles.z) - slot * 2.5f) / 30) % 12;
		// A rounded hour of 0 is twelve on the dial.
		return (hour == 0 ? 12 : hour, slot * 5);
	}

	static void AnswerClock(GameRun run, bool right)
	{
		var (hour, minute) = ReadClock(run);
		// A wrong answer moves the hour on by one, wrapping 12 to 1; the minute stays as read.
		if (!right) hour = hour % 12 + 1;
		// The minute button takes two digits (Button_Min_05), and 1.6 s lets the quiz's feedback
		// pass before the next quiz.
		run.Do("tap 12_ClockGame Button_Hour_" + hour, "tap 12_ClockGame Button_Min_" + minute.ToString("00"), "tap 12_ClockGame Button_OK", "wait 1.6");
	}

	/// <summary>"1min 20.5s" or "20.5s" in seconds.</summary>
	static float Seconds(string text)
	{
		// "1min 20.5s" loses its s, splits on "min " into "1" and "20.5", and gives 80.5; "20.5s"
		// has no split and gives 20.5.
		string[] part = text.TrimEnd('s').Split("min ");
		return part.Length == 1 ? Parse(part[0]) : int.Parse(part[0]) * 60 + Parse(part[1]);
	}

	/// <summary>
	/// Invariant culture so the decimal point parses the same on any machine locale.
	/// </summary>
	static float Parse(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Indexed by a digit from the sprite name; index 0 is never a valid count.
	/// </summary>
	static readonly string[] Count = { "", "One", "Two", "Three" };

	/// <summary>A tile's picture in the hint's words.</summary>
	static string[] Describe(string sprite)
	{
		// The sprite name's parts give three words in the hint's order: colour, shape, detail. The
		// last part is the colour, and "Pirple" is read as "Purple"; e.g. a name Round_2_Red gives
		// Red, Circle, Two.
		string[] p = sprite.Split('_');
		string colour = p[p.Length - 1] == "Pirple" ? "Purple" : p[p.Length - 1];
		switch (p[0])
		{
			case "Arrow": return new[] { colour, p[1] == "LR" ? "Left, Right" : "Up, Down", Count[int.Parse(p[2])] };
			// The direction letter's place in "DLRU" picks its word.
			case "Hand": return new[] { colour, "Hand", new[] { "Down", "Left", "Right", "Up" }["DLRU".IndexOf(p[1])] };
			case "Round": return new[] { colour, "Circle", Count[int.Parse(p[1])] };
			case "Number": return new[] { colour, "Number", p[1] };
			// Any other shape keeps its own name, with B read as Big and anything else as Small.
			default: return new[] { colour, p[0], p[1] == "B" ? "Big" : "Small" };
		}
	}

	/// <summary>A hint's number may be a sum or a difference ("9-5").</summary>
	static string Value(string detail)
	{
		// Splits at the first + or -; "9-5" gives 9 and 5, so "4". Text with neither sign is
		// returned as it is.
		int plus = detail.IndexOfAny(new[] { '+', '-' });
		if (plus < 0) return detail;
		int a = int.Parse(detail.Substring(0, plus)), b = int.Parse(detail.Substring(plus + 1));
		return (detail[plus] == '+' ? a + b : a - b).ToString();
	}

	/// <summary>Waits, then taps the tile the hint names (or another); after a right tap waits for the next board.</summary>
	static void AnswerReasoning(GameRun run, bool right, float wait)
	{
		// The hint label holds its three parts separated by ten spaces; it is read before the
		// wait, while the current board is up.
		string[] hint = run.Text("13_ResoningGame/_hint_0").Split("          ");
		hint[2] = Value(hint[2]);
		run.Do("wait " + wait.ToString(CultureInfo.InvariantCulture));
		// Searches the 27 tiles for the first one whose words equal the hint (right) or differ
		// from it (wrong); First throws if no tile qualifies.
		int tile = Enumerable.Range(0, 27).First(i =>
			Describe(run.Get<UISprite>("13_ResoningGame/_resoningButton[" + i + "]/_buttonImg").spriteName).SequenceEqual(hint) == right);
		// A right tap waits 0.6 s for the next board, and a miss waits only 0.02 s, so the board
		// stays the same.
		run.Do("tap 13_ResoningGame/_resoningButton[" + tile + "] Button_Press", right ? "wait 0.6" : "wait 0.02");
	}

	static GameRun StartReasoning()
	{
		// 3.5 s for the slide-in, then the tutorial tap, then 3.02 s of countdown before the first
		// board.
		return ToModeSelect().Do("tap SceneModeSelect Button_Resoning", "wait 3.5", "tap 13_ResoningGame Button_Tutorial", "wait 3.02");
	}

	/// <summary>One training game to its 20 s end: classic one sum wrong, one right; memory its first board. Returns the score shown.</summary>
	static (string game, string score) PlayTrainingGame(GameRun run, bool play = true)
	{
		// Single throws unless exactly one of the three training games is shown.
		string game = new[] { "04_Game", "06_SRPGame", "07_MemoryGame" }.Single(run.Shown);
		run.Do("wait 3.5");
		// The memory game has no tutorial to tap away.
		if (game != "07_MemoryGame") run.Do("tap " + game + " Button_Tutorial", "wait 3.2");
		if (game == "04_Game" && play)
		{
			// One wrong and one right sum; the heart check shows that a miss in training costs no
			// heart.
			run.Do(run.ClassicSumTap(false)).Do(run.ClassicSumTap(true), "wait 0.1");
			Assert.Equal("game_Heart_Num_5", run.Get<UISprite>("04_Game/heartController/heartNum").spriteName);
		}
		if (game == "07_MemoryGame" && play)
			foreach (var card in Host.Objects.Where(o => o.name == "MemoryCard(Clone)" && o.activeInHierarchy)
				.Select(Program.Address).OrderBy(a => int.Parse(run.Get<UISprite>(a + "/_cardNumSprite").spriteName.Substring(11))).ToArray())
				run.Do("tap " + card + " Button_Card_Flip", "wait 0.1");
		// The score is read right after playing, before the 20 s end.
		string score = game == "07_MemoryGame" ? run.Text("07_MemoryGame/_trainingScore") : run.Text(game + "/scoreBoard/_trainingLabel");
		// At 19 s the game is still up; 3 s more carries the run past its end into the next game
		// or the result.
		run.Do("wait 19");
		Assert.True(run.Shown(game));
		run.Do("wait 3");
		return (game, score);
	}

	// ---- job 14: the clock ----

	[Fact]
	public void ClockTenQuizzesThenTheResultShowsTimeFailsTotalAndBest()
	{
		var run = ToModeSelect().Do("tap SceneModeSelect Button_Clock", "wait 3.5", "tap 12_ClockGame Button_Tutorial", "wait 3.1");
		// The OK button is dimmed to 0.4 before an hour and minute are picked.
		Assert.Equal(0.4f, run.Get<UISprite>("12_ClockGame/_buttonOK").alpha);
		AnswerClock(run, true);
		Assert.Equal("12_Time_Result_Ok", run.Get<UISprite>("12_ClockGame/_quizResultSprite[0]").spriteName);
		for (int i = 1; i < 10; i++) AnswerClock(run, true);
		float played = Parse(run.Text("12_ClockGame/_timeLabel"));
		run.Do("wait 0.5");

		Assert.True(run.Shown("SceneClockResult"));
		Assert.Equal("New Record!", run.Text("SceneClockResult/Label_Title"));
		Assert.Equal("Fails: 0", run.Text("SceneClockResult/_failCount"));
		// No fails add nothing, so game time, result time and best all match.
		Assert.Equal("0 X 40s = 0s", run.Text("SceneClockResult/_failTime"));
		// The result's game time must match the clock label from the last answer to within 0.011
		// s.
		Assert.InRange(Seconds(run.Text("SceneClockResult/_gameTime")), played - 0.011f, played + 0.011f);
		Assert.Equal(run.Text("SceneClockResult/_gameTime"), run.Text("SceneClockResult/_resultTime"));
		Assert.Equal(run.Text("SceneClockResult/_resultTime"), run.Text("SceneClockResult/_bestTime"));
	}

	[Fact]
	public void ClockFailsAddFortySecondsEachAndAWorseTotalKeepsTheBest()
	{
		var run = ToModeSelect().Do("tap SceneModeSelect Button_Clock", "wait 3.5", "tap 12_ClockGame Button_Tutorial", "wait 3.1");
		for (int i = 0; i < 10; i++) AnswerClock(run, true);
		string best = run.Text("SceneClockResult/_bestTime");

		run.Do("wait 0.5", "tap SceneClockResult Button_Play", "wait 3.5");
		AnswerClock(run, false);
		Assert.Equal("12_Time_Result_Fail", run.Get<UISprite>("12_ClockGame/_quizResultSprite[0]").spriteName);
		AnswerClock(run, false);
		for (int i = 2; i < 10; i++) AnswerClock(run, true);
		float played = Parse(run.Text("12_ClockGame/_timeLabel"));
		run.Do("wait 0.5");

		Assert.Equal("Result", run.Text("SceneClockResult/Label_Title"));
		Assert.Equal("Fails: 2", run.Text("SceneClockResult/_failCount"));
		Assert.Equal("2 X 40s = 80s", run.Text("SceneClockResult/_failTime"));
		Assert.InRange(Seconds(run.Text("SceneClockResult/_gameTime")), played - 0.011f, played + 0.011f);
		// Two fails at 40 s each add 80 s, pushing the total past a minute.
		Assert.InRange(Seconds(run.Text("SceneClockResult/_resultTime")), played + 79.98f, played + 80.011f);
		Assert.StartsWith("1min ", run.Text("SceneClockResult/_resultTime"));
		Assert.Equal(best, run.Text("SceneClockResult/_bestTime"));
	}

	[Fact]
	public void ClockOnABoughtSkinHidesNumbersAsTheLevelRises()
	{
		var run = new GameRun().ToMenu().BuySkin("Button_SeaSkin").Do("tap SceneMenu Button_Play", "wait 1",
			"tap SceneModeSelect Button_Clock", "wait 3.5", "tap 12_ClockGame Button_Tutorial", "wait 3.1");
		AnswerClock(run, true);
		// After one right answer on the bought skin, 9 of the 12 dial numbers are still shown.
		Assert.Equal(9, Enumerable.Range(0, 12).Count(i => run.Shown("12_ClockGame/_clockNum[" + i + "]")));
	}

	// ---- job 15: reasoning ----

	[Fact]
	public void ReasoningFindTheHintedTileUntilTheMinuteEndsThenTheResult()
	{
		var run = StartReasoning();
		Assert.False(run["13_ResoningGame/tutorialScene/_tutoHint_0"].activeInHierarchy);
		AnswerReasoning(run, true, 1);
		Assert.Equal("2", run.Text("13_ResoningGame/_scoreLabel"));
		AnswerReasoning(run, true, 1);
		// The second right answer scores 4, so the nth right answer is worth 2n.
		Assert.Equal("6", run.Text("13_ResoningGame/_scoreLabel"));
		run.Do("wait 27");
		Assert.InRange(run.Get<UISprite>("13_ResoningGame/_gageTime").fillAmount, 0.52f, 0.55f);
		Assert.False(run.Shown("SceneResoningResult"));
		run.Do("wait 32");
		Assert.True(run.Shown("13_ResoningGame/_timeOverScene"));
		run.Do("wait 2");

		Assert.True(run.Shown("SceneResoningResult"));
		Assert.Equal("New Record!", run.Text("SceneResoningResult/_resultTitle"));
		Assert.Equal("6", run.Text("SceneResoningResult/_totalScore"));
		Assert.Equal("6", run.Text("SceneResoningResult/_bestScore"));
		Assert.Equal("100%", run.Text("SceneResoningResult/_quizResult"));
		Assert.InRange(Parse(run.Text("SceneResoningResult/_quizTime").TrimEnd('s')), 1f, 1.2f);
	}

	[Fact]
	public void ReasoningQuickAnswersKeepTheClockFullAndCountPastAHundred()
	{
		var run = StartReasoning();
		// 101 right answers sum 2 + 4 + ... + 202 = 101 * 102 = 10302.
		for (int i = 0; i < 101; i++) AnswerReasoning(run, true, 0.02f);
		Assert.Equal((101 * 102).ToString(), run.Text("13_ResoningGame/_scoreLabel"));
		run.Do("wait 63");
		Assert.Equal("100%", run.Text("SceneResoningResult/_quizResult"));
	}

	[Fact]
	public void ReasoningAccuracyCountsMissesMeanTimeIsPerRightAnswerAndATieIsNoRecord()
	{
		var run = StartReasoning();
		AnswerReasoning(run, true, 1);
		AnswerReasoning(run, false, 0.5f);
		Assert.Equal("2", run.Text("13_ResoningGame/_scoreLabel"));
		AnswerReasoning(run, true, 1.5f);
		Assert.Equal("5", run.Text("13_ResoningGame/_scoreLabel"));
		run.Do("wait 62");
		Assert.Equal("5", run.Text("SceneResoningResult/_bestScore"));
		// Two right out of three taps shows as 66%, with the fraction cut down rather than
		// rounded.
		Assert.Equal("66%", run.Text("SceneResoningResult/_quizResult"));
		// Right answers after 1 s and 2 s (the miss's time counts to the next right answer): 1.5 s.
		Assert.InRange(Parse(run.Text("SceneResoningResult/_quizTime").TrimEnd('s')), 1.5f, 1.7f);

		run.Do("tap SceneResoningResult Button_Play", "wait 3.5");
		AnswerReasoning(run, true, 1);
		AnswerReasoning(run, false, 0.1f);
		AnswerReasoning(run, false, 0.1f);
		AnswerReasoning(run, true, 1);
		run.Do("wait 62");
		Assert.Equal("Result", run.Text("SceneResoningResult/_resultTitle"));
		Assert.Equal("5", run.Text("SceneResoningResult/_totalScore"));
		Assert.Equal("5", run.Text("SceneResoningResult/_bestScore"));
		// Two right out of four taps is 50%, and a total equal to the best is no record.
		Assert.Equal("50%", run.Text("SceneResoningResult/_quizResult"));
	}

	// ---- job 17: daily training ----

	[Fact]
	public void TrainingPlaysTheThreeGamesTwentySecondsEachThenScoresBestsAndTotal()
	{
		var run = ToModeSelect().Do("tap SceneModeSelect Button_Training", "wait 1");
		// The games come in drawn order, so their scores are keyed by game.
		var played = Enumerable.Range(0, 3).Select(_ => PlayTrainingGame(run)).ToDictionary(p => p.game, p => p.score);
		Assert.Equal(3, played.Count);
		Assert.NotEqual("0", played["04_Game"]);
		Assert.NotEqual("0", played["07_MemoryGame"]);

		Assert.True(run.Shown("79_DailyTrainingScene/_resultScene"));
		Assert.Equal("Score : " + played["04_Game"], run.Text("79_DailyTrainingScene/_label_Game_0_Score"));
		Assert.Equal("Score : " + played["06_SRPGame"], run.Text("79_DailyTrainingScene/_label_Game_1_Score"));
		Assert.Equal("Score : " + played["07_MemoryGame"], run.Text("79_DailyTrainingScene/_label_Game_2_Score"));
		Assert.Equal("Score : " + played.Values.Sum(int.Parse), run.Text("79_DailyTrainingScene/_label_Game_Total_Score"));
		// The total best still shows 0 while this first round's result is on screen.
		Assert.Equal("Best : 0", run.Text("79_DailyTrainingScene/_label_Game_Total_Best"));

		run.Do("tap 79_DailyTrainingScene Button_Play", "wait 0.5");
		Assert.False(run.Shown("79_DailyTrainingScene/_resultScene"));
		Assert.Single(new[] { "04_Game", "06_SRPGame", "07_MemoryGame" }, run.Shown);
		run.Do("tap 79_DailyTrainingScene Button_Menu", "wait 2");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("79_DailyTrainingScene"));
	}

	[Fact]
	public void TrainingBestsArePerGameAndALowerRoundKeepsThem()
	{
		var run = ToModeSelect().Do("tap SceneModeSelect Button_Training", "wait 1");
		var first = Enumerable.Range(0, 3).Select(_ => PlayTrainingGame(run)).ToDictionary(p => p.game, p => p.score);
		// Two unplayed rounds score 0, yet every per-game best and the total best stay at the
		// first round's scores.
		for (int round = 0; round < 2; round++)
		{
			run.Do("tap 79_DailyTrainingScene Button_Play");
			for (int i = 0; i < 3; i++) PlayTrainingGame(run, false);
			Assert.Equal("Score : 0", run.Text("79_DailyTrainingScene/_label_Game_Total_Score"));
			Assert.Equal("Best : " + first["04_Game"], run.Text("79_DailyTrainingScene/_label_Game_0_Best"));
			Assert.Equal("Best : " + first["06_SRPGame"], run.Text("79_DailyTrainingScene/_label_Game_1_Best"));
			Assert.Equal("Best : " + first["07_MemoryGame"], run.Text("79_DailyTrainingScene/_label_Game_2_Best"));
			Assert.Equal("Best : " + first.Values.Sum(int.Parse), run.Text("79_DailyTrainingScene/_label_Game_Total_Best"));
		}
	}
}
