/*
 * Checks the startup order of the info scene, the logo and then the menu; the keys that first
 * launch writes; that the saved values are stored encoded; and that the saved skin picks which
 * level is loaded. Saved reads the prefs file back as tab-separated key and value pairs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	/// <summary>
	/// This is exactly the set of keys that first launch writes; the set is compared without regard
	/// to order, so a key added to or removed from seeding has to be changed here too.
	/// </summary>
	const string Seeded = "_firstPlay _gameCount _dailyCount _soundState _language _googleLogin _skin _freeSkin _seaSkin _paperSkin " +
		"_clockNewGame _resoningNewGame _cristmasNotice _attendance _nowDay _nowMonth _Achievements_gamePlayCount _Achievements_classicScore " +
		"_Achievements_recognitionScore _Achievements_differenceScore _Achievements_balance _Achievements_ding _bestLeftScore _bestRightScore " +
		"_bestTotalScore _SRPbestLeftScore _SRPbestRightScore _SRPbestTotalScore _MgameBestScore _ColorbestLeftScore _ColorbestRightScore " +
		"_ColorbestTotalScore _Training_Classic_Best _Training_Cognitive_Best _Training_Memory_Best _PairbestTotalScore _ClassicTwobestLeftScore " +
		"_ClassicTwobestRightScore _ClassicTwobestTotalScore _ClockGameBest _ResoningBest";

	static string[][] Saved(GameRun run) { return File.ReadAllLines(run.Prefs).Select(l => l.Split('\t')).ToArray(); }

	[Fact]
	public void InfoThenLogoThenTheMenuOfTheSavedSkin()
	{
		var run = new GameRun();
		Assert.True(run.Shown("InfoScene"));
		run.Do("wait 2.1");
		Assert.False(run.Shown("InfoScene"));
		Assert.True(run.Shown("LogoScene"));
		run.Do("wait 2.5");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneModeSelect"));
	}

	[Fact]
	public void FirstLaunchSeedsEveryKeyEncryptedAndTheNextStartKeepsWhatWasSaved()
	{
		var run = new GameRun().Do("wait 2.1");
		// Once the info scene's 2.1 s are over, the file holds exactly the seeded keys.
		Assert.Equal(Seeded.Split(' ').OrderBy(k => k), Saved(run).Select(kv => kv[0]).OrderBy(k => k));
		// No stored value parses as an int, so each value is stored encoded.
		Assert.All(Saved(run), kv => Assert.False(int.TryParse(kv[1], out _), kv[0] + " is plain: " + kv[1]));
		Assert.Equal("Flag-of-Spain", run.Do("wait 2.5").Get<UISprite>("SceneMenu/_flags").spriteName);

		run.Do("select SceneMenu/_popupLanguage English");
		// Choosing English leaves no value stored as the plain text "1".
		Assert.DoesNotContain(Saved(run), kv => kv[1] == "1");
		run = run.Restart().ToMenu();
		Assert.Equal("Flag-of-United-States", run.Get<UISprite>("SceneMenu/_flags").spriteName);
	}

	[Fact]
	public void TheSavedSkinPicksItsLevel()
	{
		// The index into this array is the saved _skin value, so skin 2 should load
		// SeaSkinUIScene.
		string[] levels = { "MainUI", "FreeSkinScene", "SeaSkinUIScene", "PaperSkinScene" };
		for (int skin = 0; skin < levels.Length; skin++)
		{
			// Each skin gets a new prefs file so that the runs share no saved data.
			PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid() + ".prefs");
			var saved = new Master().playerPrefs;
			saved.SetInt("_firstPlay", 1);
			saved.SetInt("_skin", skin);
			saved.Save();
			var run = new GameRun(PlayerPrefs.Path);
			string loaded = null;
			// Every registered level records its name when it loads.
			foreach (string level in levels) Host.RegisterLevel(level, () => loaded = level);
			// 4.6 s is the info scene's 2.1 s plus the logo's 2.5 s, as in the first test.
			run.Do("wait 4.6");
			Assert.Equal(levels[skin], loaded);
		}
	}

	[Fact]
	public void SavedDataRoundTripsThroughDesAndTheFileHoldsNoPlainValue()
	{
		var run = new GameRun();
		var prefs = new Master().playerPrefs;
		prefs.SetInt("_bestTotalScore", 1234);
		prefs.SetInt("_negative", -7);
		// The mix of Korean and ASCII checks that text beyond ASCII survives encoding.
		prefs.SetString("_name", "한국어 text");
		prefs.Save();
		string file = File.ReadAllText(run.Prefs);
		Assert.DoesNotContain("1234", file);
		Assert.DoesNotContain("-7", file);
		Assert.DoesNotContain("text", file);

		run = run.Restart();
		var again = new Master().playerPrefs;
		Assert.Equal(1234, again.GetInt("_bestTotalScore"));
		Assert.Equal(-7, again.GetInt("_negative"));
		Assert.Equal("한국어 text", again.GetString("_name"));
		// A key that was never set returns the default that was passed in.
		Assert.Equal(5, again.GetInt("_neverSet", 5));
		var des = new Master().des;
		Assert.NotEqual("1234", des.Encode("1234"));
		// Encode changes the text, and Decode turns it back.
		Assert.Equal("1234", des.Decode(des.Encode("1234")));
	}
}
