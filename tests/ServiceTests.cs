/*
 * Each test drives a GameRun through scripted taps, key presses and waits, then checks which
 * objects are shown, their texts, the logged output, and the achievements and scores the
 * PlayGamesPlatform instance has recorded. Restart starts the program again on the same saved
 * data, which is how the tests check what a sign-in, an attendance count or a bought skin keeps
 * across launches. Two static switches steer outcomes: PlayGamesPlatform.SignInFails makes sign-in
 * fail, and PGManUnity_Android.PayNextPurchase lets a purchase be paid. The helpers read the
 * menu's sign-in state, quit through the exit popup, read saved ints and play classic rounds to a
 * chosen score.
 */
using System;
using System.Linq;
using GooglePlayGames;
using Xunit;

/// <summary>Jobs 21-25 and 27: Play Games sign-in, achievements and leaderboards, quick match, skin shop, Brivevex, the PGMan sample.</summary>
public class ServiceTests
{
	/// <summary>
	/// Fails the test unless exactly one of the SignIn and SignOut buttons is shown, so a menu
	/// showing both or neither is never read as a state; the result is true when SignOut is shown,
	/// meaning signed in.
	/// </summary>
	static bool SignedInShown(GameRun run)
	{
		Assert.NotEqual(run.Shown("SceneMenu/SignIn"), run.Shown("SceneMenu/SignOut"));
		return run.Shown("SceneMenu/SignOut");
	}

	/// <summary>The player leaves through the back key and the exit popup's OK, which quits the program.</summary>
	static void Quit(GameRun run) { run.Do("key escape", "wait 1", "tap SceneExitPopup Button_Ok", "wait 0.1"); }

	/// <summary>
	/// Reads the value held by the data manager, the same store the attendance test writes and
	/// saves before it restarts.
	/// </summary>
	static int Saved(string key) { return GlobalData.Instance._dataManger.getData(key); }

	/// <summary>Plays a classic round: the left sums answered right <paramref name="score"/> times, then wrong until the result.</summary>
	static GameRun ClassicRound(GameRun run, int score)
	{
		// Taps the correct sum while n is below score, then wrong sums until the result scene
		// appears; with score 3, taps 0 to 2 are right and the rest are wrong.
		for (int n = 0; !run.Shown("SceneResult"); n++)
			run.Do(run.ClassicSumTap(n < score), "wait 0.04");
		return run.Do("wait 0.5");
	}

	[Fact]
	public void SignInFromTheMenuRankButtonThenTheLeaderboardShowsAndSigningOutIsKept()
	{
		var run = new GameRun().ToMenu();
		// A fresh run starts signed out.
		Assert.False(SignedInShown(run));
		// While signed out, the rank button opens the login popup instead of a leaderboard.
		run.Do("tap SceneMenu Button_GoogleGame_Rank", "wait 0.1");
		Assert.True(run.Shown("SceneGoogleLogin/_loginForm"));
		Assert.False(run.Shown("SceneGoogleLogin/_loadingForm"));
		// The expected prompt is in Spanish, the language that StartTests finds on first launch.
		Assert.Equal("¿Iniciar sesión para ver logros y clasificaciones?", run.Text("SceneGoogleLogin/_loginForm/_loginTitle"));
		run.Do("tap SceneGoogleLogin Button_Ok");
		Assert.True(run.Shown("SceneGoogleLogin/_loadingForm"));
		Assert.False(run.Shown("SceneGoogleLogin/_loginForm"));
		// The loading gauge starts empty when OK is tapped.
		Assert.Equal(0f, run.Get<UISprite>("SceneGoogleLogin/_loadingForm/_loadingForeGage").fillAmount);
		// After half a second the sign-in has finished and the popup has closed, and the
		// leaderboards that the rank button asked for are logged.
		run.Do("wait 0.5");
		Assert.False(run.Shown("SceneGoogleLogin"));
		Assert.True(SignedInShown(run));
		Assert.Contains("[PlayGames] leaderboards:", run.Output.ToString());

		// After a restart the player is signed in again without any tap, and the sign-in is
		// logged.
		run = run.Restart().ToMenu();
		Assert.True(SignedInShown(run));
		Assert.Contains("[PlayGames] sign-in succeeded", run.Output.ToString());
		run.Do("tap SceneMenu Button_GoogleGame_SignOut", "wait 0.1");
		Assert.False(SignedInShown(run));
		// Once the player has signed out, a restart logs nothing about sign-in, so the signed-out
		// choice is kept.
		Assert.False(run.Restart().ToMenu().Do("wait 1").Output.ToString().Contains("sign-in"));
	}

	[Fact]
	public void SignInPopupCancelClosesAndAFailedSignInAsksAgain()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_GoogleGame_SignIn", "wait 0.1");
		Assert.True(run.Shown("SceneGoogleLogin"));
		run.Do("tap SceneGoogleLogin Button_Cancle", "wait 0.1");
		Assert.False(run.Shown("SceneGoogleLogin"));
		Assert.False(SignedInShown(run));

		// The flag is static, so the finally block clears it even when an assert fails; otherwise
		// later tests in the same process would also fail to sign in.
		PlayGamesPlatform.SignInFails = true;
		try
		{
			// A failed sign-in puts the login form back instead of closing the popup, and the
			// achievements are not shown.
			run.Do("tap SceneMenu Button_GoogleGame_Achievements", "wait 0.1", "tap SceneGoogleLogin Button_Ok", "wait 0.5");
			Assert.True(run.Shown("SceneGoogleLogin/_loginForm"));
			Assert.False(run.Shown("SceneGoogleLogin/_loadingForm"));
			Assert.False(SignedInShown(run));
			Assert.DoesNotContain("[PlayGames] achievements:", run.Output.ToString());
		}
		finally { PlayGamesPlatform.SignInFails = false; }
		// Tapping OK again on the popup that is still open signs in, and the achievements asked
		// for before the failure are then shown.
		run.Do("tap SceneGoogleLogin Button_Ok", "wait 0.5");
		Assert.False(run.Shown("SceneGoogleLogin"));
		Assert.True(SignedInShown(run));
		Assert.Contains("[PlayGames] achievements:", run.Output.ToString());
	}

	[Fact]
	public void SignedInStartUpsCountTheAttendanceDays()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_GoogleGame_SignIn", "wait 0.1", "tap SceneGoogleLogin Button_Ok", "wait 0.5");
		Quit(run);
		// First day.
		run = run.Restart().ToMenu().Do("wait 1");
		// The first signed-in start records the day-1 achievement at 100, an attendance of 1 and
		// today's day.
		Assert.Equal(100, PlayGamesPlatform.Instance.Achievements["ACHIEVEMENT_ID_DAY_1"]);
		Assert.Equal(1, Saved("_attendance"));
		Assert.Equal(DateTime.Now.Day, Saved("_nowDay"));

		// The next day counts up, the same day again keeps the count; a gap, or the next day a month on, starts again at 1.
		foreach (var (last, days) in new[] { (DateTime.Now.AddDays(-1), 2), (DateTime.Now, 2), (DateTime.Now.AddDays(-1).AddMonths(-1), 1), (DateTime.Now.AddDays(DateTime.Now.Day == 1 ? -40 : -2), 1) })
		{
			// The saved day and month are moved back and saved, so the next start reads them as
			// the last visit. On the 15th, for example, the gap case saves the 13th.
			GlobalData.Instance._dataManger.setData("_nowDay", last.Day);
			GlobalData.Instance._dataManger.setData("_nowMonth", last.Month);
			GlobalData.Instance._dataManger.saveData();
			run = run.Restart().ToMenu().Do("wait 1");
			Assert.Equal(days, Saved("_attendance"));
			// The third case can pass only if the achievements recorded in the first case do not
			// carry over a Restart.
			Assert.Equal(days == 2, PlayGamesPlatform.Instance.Achievements.ContainsKey("ACHIEVEMENT_ID_DAY_2"));
		}
	}

	[Fact]
	public void SignedInResultsReportScoresTiersPlayCountsAndTheTotal()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "wait 1", "tap SceneModeSelect Button_Classic", "wait 3.5",
			"tap 04_Game Button_Tutorial", "wait 3.2");
		// A round scoring 0 while signed out reports nothing.
		ClassicRound(run, 0);
		Assert.Empty(PlayGamesPlatform.Instance.Scores);
		// Signing in from the result's rank button opens the classic leaderboard.
		run.Do("tap SceneResult Button_GoogleGame_Rank", "wait 0.1", "tap SceneGoogleLogin Button_Ok", "wait 0.5");
		// Even after signing in, the classic board has no score, because the 0 round was never
		// reported.
		Assert.Contains("[PlayGames] leaderboard LEADERBOARD_ID_CLASSIC: no score", run.Output.ToString());

		ClassicRound(run.Do("tap SceneResult Button_Play", "wait 4.2"), 50);
		var done = PlayGamesPlatform.Instance.Achievements;
		// The keys are sorted before comparing, so the expected array must be written in sorted
		// order.
		Assert.Equal(new[] { "ACHIEVEMENT_ID_CLASSIC_SCORE_50", "ACHIEVEMENT_ID_DIFFERENCE_30", "ACHIEVEMENT_ID_PLAY_COUNT_1" }, done.Keys.OrderBy(k => k));
		Assert.Equal(50, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_CLASSIC"]);
		Assert.Equal(50, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_TOTAL"]);

		// A round under 10 earns "ding", but no higher score tier; the total stays the sum of the bests.
		ClassicRound(run.Do("tap SceneResult Button_Play", "wait 4.2"), 3);
		Assert.True(done.ContainsKey("ACHIEVEMENT_ID_DING"));
		Assert.False(done.ContainsKey("ACHIEVEMENT_ID_CLASSIC_SCORE_100"));
		// The classic board holds 3, the last value reported, while the total still holds 50.
		Assert.Equal(3, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_CLASSIC"]);
		Assert.Equal(50, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_TOTAL"]);
		// Signed in, both result buttons act at once with no popup and no wait.
		run.Do("tap SceneResult Button_GoogleGame_Achievements", "tap SceneResult Button_GoogleGame_Rank");
		Assert.Contains("ACHIEVEMENT_ID_DING=100", run.Output.ToString());
		Assert.Contains("[PlayGames] leaderboard LEADERBOARD_ID_CLASSIC: 3", run.Output.ToString());
	}

	[Fact]
	public void QuickMatchAsksToSignInThenCreatesTheGame()
	{
		// The quick-match button asks for sign-in first and starts no multiplayer listener.
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_War", "wait 0.1");
		Assert.True(run.Shown("SceneGoogleLogin"));
		Assert.DoesNotContain("MultiListener", run.Output.ToString());
		// The same button, once signed in, connects the room.
		run.Do("tap SceneGoogleLogin Button_Ok", "wait 0.5", "tap SceneMenu Button_War", "wait 0.1");
		Assert.Contains("MultiListener room connected : True", run.Output.ToString());
	}

	[Fact]
	public void SkinShopShowsEachSkinBuysOnlyWhenPaidAndAppliesOwnedSkins()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_SkinShop", "wait 0.1");
		Assert.True(run.Shown("SkinShop/_objectShopMain"));
		// The apply marker sits at x = -170 while the basic skin is applied and at 170 for the sea
		// skin, as the later asserts show.
		Assert.Equal(new UnityEngine.Vector3(-170, 75, 0), run["SkinShop/_apllySkin"].transform.localPosition);
		foreach (var (button, view) in new[] { ("Button_FreeSkin", "FreeSkin"), ("Button_SeaSkin", "SeaSkin"), ("Button_CreyonSkin", "CreyonSkin") })
		{
			run.Do("tap SkinShop " + button);
			Assert.True(run.Shown("SkinShop/_objectDetailView" + view));
			Assert.False(run.Shown("SkinShop/_objectShopMain"));
			// Each unowned skin's detail view shows the money sprite on its buy button.
			Assert.Equal("Button_Text_Money", run.Get<UISprite>("SkinShop/_button_Text_Buy").spriteName);
			run.Do("tap SkinShop Button_Cancle");
			Assert.False(run.Shown("SkinShop/_objectSkinDetail"));
		}

		// Unpaid: nothing unlocks; the test's switch and the apply are no buttons.
		run.Do("tap SkinShop Button_SeaSkin", "tap BrivevexManager PayNextPurchase", "tap SkinShop Button_Buy", "tap SkinShop Button_SkinApply", "wait 0.5");
		Assert.Contains("[PGMan] purchase of SummerSkin (500) not paid", run.Output.ToString());
		Assert.Contains("no button Button_SkinApply on SkinShop", run.Output.ToString());
		Assert.True(run.Shown("SkinShop/_objectDetailViewSeaSkin"));
		Assert.Equal("Button_Text_Money", run.Get<UISprite>("SkinShop/_button_Text_Buy").spriteName);
		Assert.Equal(new UnityEngine.Vector3(-170, 75, 0), run["SkinShop/_apllySkin"].transform.localPosition);
		// Paid: unlocked and applied; the sea skin's level loads and the shop opens again.
		PGManUnity_Android.PayNextPurchase();
		run.Do("tap SkinShop Button_Buy", "wait 0.5");
		Assert.True(run.Shown("SkinShop/_objectShopMain"));
		// The sea skin's ribbon is hidden once the skin is owned.
		Assert.False(run.Shown("SkinShop/_seaskin_Ribon"));
		Assert.Equal(new UnityEngine.Vector3(170, 75, 0), run["SkinShop/_apllySkin"].transform.localPosition);

		// Back to the basic skin, then the owned sea skin again, which costs nothing.
		run.Do("tap SkinShop Button_BasicSkin", "tap SkinShop Button_Buy", "wait 0.5");
		Assert.True(run.Shown("SkinShop/_objectShopMain"));
		Assert.Equal(new UnityEngine.Vector3(-170, 75, 0), run["SkinShop/_apllySkin"].transform.localPosition);
		run.Do("tap SkinShop Button_SeaSkin");
		// An owned skin shows the use sprite instead of a price.
		Assert.Equal("Button_Text_Use", run.Get<UISprite>("SkinShop/_button_Text_Buy").spriteName);
		run.Do("tap SkinShop Button_Buy", "wait 0.5", "tap SkinShop Button_ShopClose");
		Assert.True(run.Shown("SceneMenu"));

		// After a restart the sea skin is still owned and applied.
		run = run.Restart().ToMenu().Do("tap SceneMenu Button_SkinShop", "wait 0.1");
		Assert.Equal(new UnityEngine.Vector3(170, 75, 0), run["SkinShop/_apllySkin"].transform.localPosition);
		Assert.False(run.Shown("SkinShop/_seaskin_Ribon"));
	}

	[Fact]
	public void MoreButtonLogsTheBrivevexAccountInAndOut()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_More", "wait 0.1");
		// The first tap on More signs the account in.
		Assert.True(run.Get<PGManUnity_Android>("BrivevexManager").SignedIn);
		// The login state is left to be saved when the app quits.
		run.Do("quit");
		// The saved sign-in holds after the restart, so the next tap on More signs out, and the
		// tap after that signs in again.
		run = run.Restart().ToMenu().Do("tap SceneMenu Button_More", "wait 0.1");
		Assert.Contains("[PGMan] signed out", run.Output.ToString());
		Assert.False(run.Get<PGManUnity_Android>("BrivevexManager").SignedIn);
		run.Do("tap SceneMenu Button_More", "wait 0.1");
		Assert.True(run.Get<PGManUnity_Android>("BrivevexManager").SignedIn);
	}

	[Fact]
	public void PGManSampleWritesEachResultAndTheBackKeyQuits()
	{
		var run = new GameRun(level: Scenes.Sample).Do("wait 0.1");
		// Reads the sample's output text, which each button overwrites.
		string Output() { return run.Get<UnityEngine.UI.Text>("output").text; }
		run.Do("tap sampleUnity onClick_Login");
		// The button's own text appears at once; the login result replaces it only after a wait.
		Assert.Equal("Login", Output());
		run.Do("wait 0.1");
		Assert.Equal("AuthResult name :Local Player Point : 0", Output());
		run.Do("tap sampleUnity onClick_InAppBilling", "wait 0.1");
		// Without the static call the purchase writes only "IAB".
		Assert.Equal("IAB", Output());
		PGManUnity_Android.PayNextPurchase();
		run.Do("tap sampleUnity onClick_InAppBilling", "wait 0.1");
		Assert.Equal("IABPurchaseFinishedResult OrderID : order-1 Payment token : token-1", Output());
		run.Do("tap sampleUnity onClick_Logout");
		Assert.Equal("Logout", Output());
		run.Do("key escape", "wait 0.1");
		// On this level the back key quits at once, with no exit popup.
		Assert.True(UnityEngine.Host.Quit);
	}
}
