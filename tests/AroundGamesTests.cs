using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using Xunit;

/// <summary>Jobs 18-20: pause, result, ads, played through a classic game.</summary>
public class AroundGamesTests
{
	/// <summary>From the menu into a classic game, past the tutorial and the countdown.</summary>
	static GameRun PlayClassic(GameRun run)
	{
		return run.Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_Classic", "wait 3.5",
			"tap 04_Game Button_Tutorial", "wait 3.2");
	}

	/// <summary>Taps the left button that shows (or, wrong, does not show) the answer.</summary>
	static void AnswerLeft(GameRun run, bool right)
	{
		run.Do(run.ClassicSumTap(right));
		// The result opens on the last tap; the test looks at it before the next frame.
		if (!run.Shown("SceneResult")) run.Do("wait 0.1");
	}

	/// <summary>Answers <paramref name="score"/> sums right, then wrong ones until the hearts are gone and the result shows.</summary>
	static GameRun ToResult(GameRun run, int score)
	{
		for (int i = 0; i < score; i++) AnswerLeft(run, true);
		while (!run.Shown("SceneResult")) { AnswerLeft(run, false); Assert.True(run.Shown("04_Game")); }
		return run;
	}

	static bool Banner(GameRun run)
	{
		var field = typeof(AdmobController).GetField("bannerView", BindingFlags.Instance | BindingFlags.NonPublic);
		return ((BannerView)field.GetValue(run.Get<AdmobController>("AdmobController"))).Visible;
	}

	static int Interstitials(GameRun run) { return Regex.Matches(run.Output.ToString(), @"\[AdMob\] interstitial \S+ shown").Count; }

	[Fact]
	public void BackKeyOrFocusLossPausesAndThePauseButtonsResumeReplayOrLeave()
	{
		var run = PlayClassic(new GameRun().ToMenu());
		AnswerLeft(run, true);
		AnswerLeft(run, true);
		run.Do("wait 1", "key escape", "wait 0.5");
		Assert.True(run.Shown("ScenePause"));
		float fill = run.Get<UISprite>("04_Game/ModeScene/leftTimerController/_gageTime").fillAmount;
		run.Do("wait 6");
		// Stopped: the clock stands still and no heart is lost to a time-out.
		Assert.Equal(fill, run.Get<UISprite>("04_Game/ModeScene/leftTimerController/_gageTime").fillAmount);
		Assert.Equal("game_Heart_Num_5", run.Get<UISprite>("04_Game/heartController/heartNum").spriteName);
		run.Do("tap ScenePause Button_Resume", "wait 1");
		Assert.False(run.Shown("ScenePause"));
		Assert.Equal("2", run.Text("04_Game/scoreBoard/_leftLabel"));
		Assert.NotEqual(fill, run.Get<UISprite>("04_Game/ModeScene/leftTimerController/_gageTime").fillAmount);

		run.Do("focus off", "wait 1", "focus on", "wait 0.1");
		Assert.True(run.Shown("ScenePause"));
		run.Do("tap ScenePause Button_Replay", "wait 1");
		Assert.False(run.Shown("ScenePause"));
		Assert.Equal("0", run.Text("04_Game/scoreBoard/_leftLabel"));
		run.Do("wait 3");
		AnswerLeft(run, true);
		Assert.Equal("1", run.Text("04_Game/scoreBoard/_leftLabel"));

		run.Do("key escape", "wait 0.5", "tap ScenePause Button_Menu", "wait 1.5");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("04_Game"));
		Assert.False(run.Shown("ScenePause"));
	}

	[Fact]
	public void PauseMenuLeavesTheDailyTraining()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_Training", "wait 4");
		// The first game is drawn at random; the classic and the cognitive one wait for a touch on their tutorial.
		foreach (string game in new[] { "04_Game", "06_SRPGame" })
			if (run.Shown(game)) run.Do("tap " + game + " Button_Tutorial");
		run.Do("wait 3.2", "key escape", "wait 0.5");
		Assert.True(run.Shown("ScenePause"));
		run.Do("tap ScenePause Button_Menu", "wait 1.5");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("79_DailyTrainingScene"));
		Assert.False(run.Shown("04_Game") || run.Shown("06_SRPGame") || run.Shown("07_MemoryGame"));
		Assert.False(run.Shown("ScenePause"));
	}

	[Fact]
	public void ResultShowsScoresKeepsTheBestWhereATieIsNoRecordAndItsButtonsReplayOrReturn()
	{
		var run = ToResult(PlayClassic(new GameRun().ToMenu()), 3);
		Assert.Equal("3", run.Text("SceneResult/Label_LeftScore"));
		Assert.Equal("0", run.Text("SceneResult/Label_RightScore"));
		Assert.Equal("3", run.Text("SceneResult/Label_TotalScore"));
		Assert.Equal("3", run.Text("SceneResult/Label_Best_TotalScore"));
		Assert.Equal("¡Nuevo récord!", run.Text("SceneResult/Label_Title"));

		// Play again: the same score ties the best, which is no record.
		run.Do("wait 1", "tap SceneResult Button_Play", "wait 1");
		Assert.False(run.Shown("SceneResult"));
		Assert.Equal("0", run.Text("04_Game/scoreBoard/_totalLabel"));
		run.Do("wait 3");
		ToResult(run, 3);
		Assert.Equal("Resultado", run.Text("SceneResult/Label_Title"));
		Assert.Equal("3", run.Text("SceneResult/Label_Best_TotalScore"));
		run.Do("wait 1", "tap SceneResult Button_Menu", "wait 1");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneResult"));
		Assert.False(run.Shown("04_Game"));

		// The best is saved: a lower round on the next start shows it and keeps it.
		run = ToResult(PlayClassic(run.Restart().ToMenu()), 1);
		Assert.Equal("1", run.Text("SceneResult/Label_TotalScore"));
		Assert.Equal("3", run.Text("SceneResult/Label_Best_LeftScore"));
		Assert.Equal("3", run.Text("SceneResult/Label_Best_TotalScore"));
		Assert.Equal("Resultado", run.Text("SceneResult/Label_Title"));
	}

	[Fact]
	public void BannerOnResultsAndPauseInterstitialOnEveryThirdResultUnblocksTheButtons()
	{
		var run = new GameRun().ToMenu();
		Assert.False(Banner(run));
		PlayClassic(run);
		Assert.False(Banner(run));
		run.Do("key escape", "wait 0.5");
		Assert.True(Banner(run));
		run.Do("tap ScenePause Button_Resume", "wait 1");
		Assert.False(Banner(run));

		// First result: the interstitial is pending, the buttons do nothing until its events come.
		ToResult(run, 0);
		Assert.Equal(0, Interstitials(run));
		run.Do("tap SceneResult Button_Menu", "wait 1");
		Assert.True(run.Shown("SceneResult"));
		Assert.False(run.Shown("SceneMenu"));
		Assert.Equal(1, Interstitials(run));
		for (int round = 2; round <= 4; round++)
		{
			run.Do("tap SceneResult Button_Play", "wait 1");
			Assert.False(Banner(run));
			ToResult(run.Do("wait 3"), 0);
			Assert.Equal(round < 4, Banner(run));
			run.Do("wait 0.1");
			Assert.Equal(round < 4 ? 1 : 2, Interstitials(run));
		}
		run.Do("tap SceneResult Button_Menu", "wait 1");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(Banner(run));
	}

	[Fact]
	public void NoAdsOnceASkinIsOwned()
	{
		var run = new GameRun().ToMenu().BuySkin("Button_FreeSkin");
		Assert.True(run.Shown("SceneMenu"));

		ToResult(PlayClassic(run), 0);
		// No interstitial on the first result, no banner, and the buttons answer at once.
		run.Do("tap SceneResult Button_Menu", "wait 1");
		Assert.True(run.Shown("SceneMenu"));
		Assert.Equal(0, Interstitials(run));
		Assert.False(Banner(run));
		PlayClassic(run).Do("key escape", "wait 0.5");
		Assert.True(run.Shown("ScenePause"));
		Assert.False(Banner(run));
	}
}
