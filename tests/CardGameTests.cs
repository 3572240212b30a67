using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The memory game (job 11) and the pair game (job 13), played through the start's scene.</summary>
public class CardGameTests
{
	const string Memory = "07_MemoryGame", Pair = "10_PairGame";

	// The cards lying on a panel, by address.
	static List<string> Cards(GameRun run, string panel)
	{
		var t = run[panel].transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.name.EndsWith("Card(Clone)"))
			.Select(c => Program.Address(c.gameObject)).ToList();
	}

	static bool FaceUp(GameRun run, string card) { return run.Shown(card + "/_cardNumObject"); }

	static string Face(GameRun run, string card)
	{
		Assert.True(FaceUp(run, card));
		return run.Get<UISprite>(card + "/_cardNumSprite").spriteName;
	}

	// The memory cards read while shown: number -> address.
	static Dictionary<int, string> Numbers(GameRun run)
	{
		return Cards(run, Memory).ToDictionary(c => int.Parse(Face(run, c).Substring("memory_Num_".Length)));
	}

	static void Tap(GameRun run, string card) { run.Do("tap " + card + " Button_Card_Flip", "wait 0.1"); }

	static GameRun StartMemory(GameRun run = null)
	{
		// Slide-in, then the countdown 3-2-1 lays the first board.
		return (run ?? new GameRun()).ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_Memory", "wait 3.5");
	}

	static string MemoryScore(GameRun run) { return run.Text(Memory + "/_scoreLabel"); }

	[Fact]
	public void MemoryShowsHidesScoresInOrderDealsABiggerBoardAndEndsInTheResult()
	{
		var run = StartMemory();
		var card = Numbers(run);
		Assert.Equal(new[] { 1, 2, 3 }, card.Keys.OrderBy(n => n));
		run.Do("wait 2.1");
		Assert.All(card.Values, c => Assert.False(FaceUp(run, c)));
		Assert.Equal("memory_cardBack", run.Get<UISprite>(card[1] + "/_cardBack").spriteName);

		Tap(run, card[1]);
		Assert.Equal("2", MemoryScore(run));
		Tap(run, card[3]);
		Assert.Equal("2", MemoryScore(run));
		Tap(run, card[2]);
		Assert.Equal("4", MemoryScore(run));
		run.Do("wait 0.45");
		float clock = run.Get<UISprite>(Memory + "/_gageTime").fillAmount;
		Assert.True(clock < 1f);
		Tap(run, card[3]);
		Assert.Equal("16", MemoryScore(run));

		// The next board: one card more, shown, and 1.5 s more on the clock.
		run.Do("wait 0.5");
		Assert.Equal(new[] { 1, 2, 3, 4 }, Numbers(run).Keys.OrderBy(n => n));
		clock = run.Get<UISprite>(Memory + "/_gageTime").fillAmount - clock;
		Assert.InRange(clock, 0.02f, 0.04f);

		// 2 s shown (the clock stands still), then what is left of the 30 s.
		run.Do("wait 31.5");
		Assert.False(run.Shown(Memory + "/_timeOverScene"));
		run.Do("wait 0.6");
		Assert.True(run.Shown(Memory + "/_timeOverScene"));
		Assert.False(run.Shown("SceneResult"));
		run.Do("wait 1.6");
		Assert.True(run.Shown("SceneResult"));
		Assert.Equal("16", run.Text("SceneResult/Label_TotalScore"));
		Assert.Equal("16", run.Text("SceneResult/Label_Best_TotalScore"));
		Assert.Equal(LanguageManager.GetText("NewResultText"), run.Text("SceneResult/Label_Title"));

		// Next start: a lower score keeps the saved best.
		run = StartMemory(run.Restart()).Do("wait 34");
		Assert.True(run.Shown("SceneResult"));
		Assert.Equal("0", run.Text("SceneResult/Label_TotalScore"));
		Assert.Equal("16", run.Text("SceneResult/Label_Best_TotalScore"));
		Assert.NotEqual(LanguageManager.GetText("NewResultText"), run.Text("SceneResult/Label_Title"));
	}

	[Fact]
	public void MemoryFirstTapInThePreviewHidesTheRestAndOnlyTheNextNumberCounts()
	{
		var run = StartMemory();
		var card = Numbers(run);

		// The first tap while shown is checked at once and turns the other cards down.
		run.Do("tap " + card[1] + " Button_Card_Flip", "wait 0.05");
		Assert.Equal("2", MemoryScore(run));
		Assert.True(FaceUp(run, card[1]));
		Assert.False(FaceUp(run, card[2]));
		Assert.False(FaceUp(run, card[3]));

		// An open card takes no more taps.
		Tap(run, card[1]);
		Assert.Equal("2", MemoryScore(run));

		// Out of order: shown, no score, turned back after 0.5 s, and the combo is lost.
		Tap(run, card[3]);
		Assert.True(FaceUp(run, card[3]));
		Assert.Equal("2", MemoryScore(run));
		run.Do("wait 0.6");
		Assert.False(FaceUp(run, card[3]));
		Tap(run, card[2]);
		Assert.Equal("4", MemoryScore(run));
		Tap(run, card[3]);
		Assert.Equal("16", MemoryScore(run));
	}

	[Fact]
	public void MemoryBoardsGrowByOneUpToTwelveCardsAtDistinctPlaces()
	{
		var run = StartMemory();
		var sizes = new List<int>();
		for (int board = 0; board < 11; board++)
		{
			var card = Numbers(run);
			sizes.Add(card.Count);
			Assert.Equal(Enumerable.Range(1, card.Count), card.Keys.OrderBy(n => n));
			Assert.Equal(card.Count, card.Values.Select(c => run[c].transform.localPosition).Distinct().Count());
			// Cleared from the preview, a small board takes less than the 1.5 s it gives: the clock stays at 30 s.
			if (card.Count <= 6) Assert.Equal(1f, run.Get<UISprite>(Memory + "/_gageTime").fillAmount);
			for (int n = 1; n <= card.Count; n++) Tap(run, card[n]);
			run.Do("wait 0.5");
		}
		Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 12 }, sizes);
	}

	static GameRun StartPair()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_Pair", "wait 1");
		Assert.True(run.Shown(Pair + "/tutorialScene"));
		// The cards are laid face down behind the tutorial; a tap before 3 s is not taken.
		Assert.All(Cards(run, Pair), c => Assert.False(FaceUp(run, c)));
		run.Do("tap " + Pair + " Button_Tutorial", "wait 0.6");
		Assert.True(run.Shown(Pair + "/tutorialScene"));
		Assert.All(Cards(run, Pair), c => Assert.False(FaceUp(run, c)));
		return run.Do("wait 2.5", "tap " + Pair + " Button_Tutorial");
	}

	// The pairs read during the preview: each a pair of addresses.
	static List<string[]> Pairs(GameRun run)
	{
		var cards = Cards(run, Pair);
		return cards.GroupBy(c => Face(run, c)).Select(g => g.ToArray()).ToList();
	}

	static string PairScore(GameRun run) { return run.Text(Pair + "/_scoreLabel"); }

	[Fact]
	public void PairPreviewMatchesMismatchesBiggerBoardAndResult()
	{
		// A tap before the preview has turned the cards over is not taken.
		var run = StartPair();
		run.Do("tap " + Cards(run, Pair)[0] + " Button_Card_Flip", "wait 0.6");
		Assert.False(run.Shown(Pair + "/tutorialScene"));
		var pairs = Pairs(run);
		Assert.Equal(6, pairs.Sum(p => p.Length));
		Assert.All(pairs, p => Assert.Equal(2, p.Length));
		run.Do("wait 2.1");
		Assert.All(pairs.SelectMany(p => p), c => Assert.False(FaceUp(run, c)));
		Assert.Equal("0", PairScore(run));

		// A matched pair scores and stays open.
		Tap(run, pairs[0][0]);
		Tap(run, pairs[0][1]);
		Assert.Equal("2", PairScore(run));
		run.Do("wait 1");
		Assert.True(FaceUp(run, pairs[0][0]) && FaceUp(run, pairs[0][1]));

		// A mismatch shows both, then turns both back after 0.5 s.
		Tap(run, pairs[1][0]);
		Tap(run, pairs[2][0]);
		Assert.True(FaceUp(run, pairs[1][0]) && FaceUp(run, pairs[2][0]));
		Assert.Equal("2", PairScore(run));
		run.Do("wait 0.3");
		Assert.True(FaceUp(run, pairs[1][0]) && FaceUp(run, pairs[2][0]));
		run.Do("wait 0.2");
		Assert.False(FaceUp(run, pairs[1][0]) || FaceUp(run, pairs[2][0]));

		foreach (var c in pairs[1].Concat(pairs[2])) Tap(run, c);
		Assert.Equal("16", PairScore(run));

		// Five more boards of 6, cleared from the preview; the seventh has 8 cards.
		for (int board = 0; board < 5; board++)
		{
			run.Do("wait 1.1");
			var p = Pairs(run);
			Assert.Equal(6, p.Sum(x => x.Length));
			foreach (var c in p.SelectMany(x => x)) Tap(run, c);
		}
		run.Do("wait 1.1");
		Assert.Equal(8, Pairs(run).Sum(x => x.Length));
		string score = PairScore(run);
		Assert.NotEqual("16", score);

		for (int i = 0; i < 400 && !run.Shown(Pair + "/_timeOverScene"); i++) run.Do("wait 0.1");
		Assert.False(run.Shown("SceneResult"));
		run.Do("wait 1.6");
		Assert.True(run.Shown("SceneResult"));
		Assert.Equal(score, run.Text("SceneResult/Label_TotalScore"));
		Assert.Equal(score, run.Text("SceneResult/Label_Best_TotalScore"));
	}

	[Fact]
	public void PairTapInThePreviewIsCheckedAtOnceAndAnOpenCardTakesNoMoreTaps()
	{
		var run = StartPair().Do("wait 0.6");
		var pairs = Pairs(run);
		run.Do("tap " + pairs[0][0] + " Button_Card_Flip", "wait 0.05");
		Assert.True(FaceUp(run, pairs[0][0]));
		Assert.All(pairs.SelectMany(p => p).Skip(1), c => Assert.False(FaceUp(run, c)));

		// The same card again is no pair.
		Tap(run, pairs[0][0]);
		Assert.Equal("0", PairScore(run));
		Tap(run, pairs[0][1]);
		Assert.Equal("2", PairScore(run));
		// Nor is a matched card with a new one.
		Tap(run, pairs[0][1]);
		Tap(run, pairs[1][0]);
		Tap(run, pairs[1][1]);
		Assert.Equal("5", PairScore(run));
	}
}
