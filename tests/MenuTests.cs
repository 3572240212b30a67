/*
 * Drives the menu screens through GameRun: each test starts a fresh run with its own saved-data
 * file, waits to the menu, sends typed commands (tap, wait, key, select) and reads objects back by
 * their address. Restart keeps that saved-data file and starts everything else anew, so the tests
 * can check that the sound and language settings outlive a new start. The checks read what is
 * shown, label texts, sprite names, positions, scales, the camera rect, analytics events and
 * Host.Quit. Wait times are seconds of game time and must be long enough for the animation each
 * one follows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Sources of the sound controller that were given a clip to play.
	static int Played(GameRun run) { return run["SoundController"].GetComponents<AudioSource>().Count(s => s.clip != null); }

	/// <summary>
	/// Local y of an object; the ready popup's slide is followed through this value.
	/// </summary>
	static float Y(GameRun run, string address) { return run[address].transform.localPosition.y; }

	[Fact]
	public void SoundSwitchOnMenuAndPauseIsShownSavedAndSilencesEffects()
	{
		var run = new GameRun().ToMenu();
		Assert.True(run.Shown("SceneMenu/Sound_ON"));
		run.Do("tap SceneMenu Button_Sound");
		Assert.True(run.Shown("SceneMenu/Sound_OFF"));
		Assert.False(run.Shown("SceneMenu/Sound_ON"));
		// With sound off, the Help round trip must not give any source a new clip, so the count
		// taken here has to stay the same.
		int played = Played(run);
		run.Do("tap SceneMenu Button_Help", "wait 0.5", "tap SceneHelp Button_Back", "wait 0.5");
		Assert.Equal(played, Played(run));

		// The new run reads the same prefs file, so the switch set before the restart is still
		// off.
		run = run.Restart().ToMenu();
		Assert.True(run.Shown("SceneMenu/Sound_OFF"));
		played = Played(run);
		// Classic opens the game with its tutorial up; after the tutorial, escape brings up the
		// pause screen, whose switch must show the saved off state.
		run.Do("tap SceneMenu Button_Play", "wait 0.3", "tap SceneModeSelect Button_Classic", "wait 3.5",
			"tap 04_Game Button_Tutorial", "wait 4", "key escape", "wait 0.5");
		Assert.Equal(played, Played(run));
		Assert.True(run.Shown("ScenePause/Sound_OFF"));
		run.Do("tap ScenePause Button_Sound", "wait 0.3");
		Assert.True(run.Shown("ScenePause/Sound_ON"));
		Assert.False(run.Shown("ScenePause/Sound_OFF"));
		// Turning sound on from the pause screen gives exactly one more source a clip.
		Assert.Equal(played + 1, Played(run));

		// The pause screen's switch is saved too: after another restart the menu starts with sound
		// on.
		run = run.Restart().ToMenu();
		Assert.True(run.Shown("SceneMenu/Sound_ON"));
	}

	[Fact]
	public void LanguagePopupSetsFlagAndModeLabelsAndIsKeptAfterRestart()
	{
		var run = new GameRun().ToMenu().Do("select SceneMenu/_popupLanguage English");
		Assert.Equal("Flag-of-United-States", run.Get<UISprite>("SceneMenu/_flags").spriteName);
		run.Do("tap SceneMenu Button_Play", "wait 0.3");
		Assert.Equal("Select Mode", run.Text("SceneModeSelect/_modeTitle"));
		Assert.Equal("Cognition", run.Text("SceneModeSelect/_modeCognition"));
		Assert.Equal("Classic 2", run.Text("SceneModeSelect/_modeReady4"));

		// Back to the menu by the mode screen's cancel, then Korean is chosen, so the restart
		// below must bring back this choice and not English.
		run.Do("tap SceneModeSelect Button_Cancle", "wait 0.3", "select SceneMenu/_popupLanguage 한국어");
		Assert.Equal("Flag-of-South-Korea", run.Get<UISprite>("SceneMenu/_flags").spriteName);
		run = run.Restart().ToMenu();
		Assert.Equal("Flag-of-South-Korea", run.Get<UISprite>("SceneMenu/_flags").spriteName);
		Assert.Equal("한국어", run.Get<UIPopupList>("SceneMenu/_popupLanguage").value);
		run.Do("tap SceneMenu Button_Play", "wait 0.3");
		Assert.Equal("모드 선택", run.Text("SceneModeSelect/_modeTitle"));
		Assert.Equal("트레이닝", run.Text("SceneModeSelect/_training"));
	}

	[Fact]
	public void HelpShowsBothTextsAndBackReturnsToMenu()
	{
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Help", "wait 0.5");
		Assert.True(run.Shown("SceneHelp"));
		Assert.False(run.Shown("SceneMenu"));
		// No language was chosen on this fresh prefs file, and the help labels come up in Spanish.
		Assert.Equal("Izquierda: toca el color que dice la palabra, no el de su tinta.", run.Text("SceneHelp/_colorLeftText"));
		Assert.Equal("Derecha: toca el color de la palabra.", run.Text("SceneHelp/_colorRightText"));
		run.Do("tap SceneHelp Button_Back", "wait 0.5");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneHelp"));
	}

	[Fact]
	public void ExitPopupOpensOnBackKeyCancelsAndQuitsOnOk()
	{
		var run = new GameRun().ToMenu().Do("key escape", "wait 0.1");
		Assert.True(run.Shown("SceneExitPopup"));
		Assert.Equal("¿Salir del juego?", run.Text("SceneExitPopup/_exitTitle"));
		Assert.Equal("Sí", run.Text("SceneExitPopup/_exitYes"));
		Assert.Equal("No", run.Text("SceneExitPopup/_exitNo"));
		run.Do("tap SceneExitPopup Button_Cancle", "wait 0.5");
		Assert.False(run.Shown("SceneExitPopup"));
		Assert.True(run.Shown("SceneMenu"));
		// Opened again, the popup does not take the same back key as its own cancel.
		run.Do("key escape", "wait 0.3");
		Assert.True(run.Shown("SceneExitPopup"));

		// The menu's own cancel button also opens the exit popup (the analytics test quits this
		// way); tapped while the popup is open it leaves it open, and the game does not quit until
		// Ok.
		run.Do("key escape", "wait 0.5", "tap SceneMenu Button_Cancle", "wait 0.3");
		Assert.True(run.Shown("SceneExitPopup"));
		Assert.False(Host.Quit);
		run.Do("tap SceneExitPopup Button_Ok");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void NewGameNoticeShowsWhenDrivenAndItsOkClosesIt()
	{
		// Nothing in the scene opens the notice: it is driven as the menu would drive it.
		var run = new GameRun().ToMenu();
		Assert.False(run.Shown("SceneMenu/newGameNotice"));
		run.Get<NewGameNotice>("SceneMenu/newGameNotice").NoticeActive();
		Assert.True(run.Shown("SceneMenu/newGameNotice"));
		// SendMessage calls the notice's OK handler directly, as its button would.
		run["SceneMenu/newGameNotice"].SendMessage("Button_OK");
		// After OK the back key reaches the menu again and opens the exit popup.
		run.Do("key escape", "wait 0.1");
		Assert.False(run.Shown("SceneMenu/newGameNotice"));
		Assert.True(run.Shown("SceneExitPopup"));
	}

	[Fact]
	public void ModeSelectWaitsForPunchSlidesReadyPopupAndGoesBack()
	{
		// Classic is tapped in the same moment as Play, before the mode screen has settled, so it
		// must not open the game.
		var run = new GameRun().ToMenu().Do("tap SceneMenu Button_Play", "tap SceneModeSelect Button_Classic", "wait 0.3");
		Assert.True(run.Shown("SceneModeSelect"));
		Assert.False(run.Shown("04_Game"));
		Assert.Equal("Clásico", run.Text("SceneModeSelect/_modeClassic"));
		Assert.Equal("Razonamiento", run.Text("SceneModeSelect/_modeResoning"));
		Assert.Equal("Próximamente", run.Text("SceneModeSelect/_readyPopup/_readyLabel"));

		// The ready popup waits hidden below the screen, slides in, and the modes wait while it is open.
		Assert.False(run.Shown("SceneModeSelect/_readyPopup"));
		run.Do("tap SceneModeSelect Button_Ready", "wait 0.1");
		// Between -479 and -1 means the popup has left its hidden spot at -480 and is still on its
		// way up to 0.
		Assert.InRange(Y(run, "SceneModeSelect/_readyPopup"), -479f, -1f);
		run.Do("tap SceneModeSelect Button_Classic", "wait 0.6");
		Assert.False(run.Shown("04_Game"));
		// Checked to three decimal places: after the slide the popup rests at 0.
		Assert.Equal(0f, Y(run, "SceneModeSelect/_readyPopup"), 3);
		run.Do("tap SceneModeSelect Button_RaedyClose", "wait 0.1");
		// Closing slides it back down; it stays shown until it reaches -480.
		Assert.True(run.Shown("SceneModeSelect/_readyPopup") && Y(run, "SceneModeSelect/_readyPopup") < -1f);
		run.Do("wait 0.3");
		Assert.False(run.Shown("SceneModeSelect/_readyPopup"));
		Assert.Equal(-480f, Y(run, "SceneModeSelect/_readyPopup"));
		run.Do("tap SceneModeSelect Button_Cancle", "wait 0.3");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneModeSelect"));

		// Escape on the mode screen goes back to the menu; a second escape on the menu opens the
		// exit popup.
		run.Do("tap SceneMenu Button_Play", "wait 0.3", "key escape", "wait 0.3");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneModeSelect"));
		run.Do("key escape", "wait 0.1");
		Assert.True(run.Shown("SceneExitPopup"));
	}

	[Fact]
	public void GooglePanelGrowsInWhileSignedOutAndHidesOnAnotherButton()
	{
		// 4.54 s lands just after the menu appears, while the signed-out panel is still growing;
		// 0.3 s later its y scale is full.
		var run = new GameRun().Do("wait 4.54");
		Assert.True(run.Shown("SceneMenu/GooglePannel"));
		Assert.InRange(run["SceneMenu/PannelTransform"].transform.localScale.y, 0.1f, 0.9f);
		run.Do("wait 0.3");
		Assert.Equal(1f, run["SceneMenu/PannelTransform"].transform.localScale.y);
		run.Do("tap SceneMenu Button_Help");
		Assert.False(run.Shown("SceneMenu/GooglePannel"));
		run.Do("wait 0.3", "tap SceneHelp Button_Back", "wait 0.3");
		Assert.True(run.Shown("SceneMenu/GooglePannel"));

		// Once signed in through the login popup, the signed-out panel no longer comes back after
		// Help, and SignOut is shown.
		run.Do("tap SceneMenu Button_GoogleGame_SignIn", "tap SceneGoogleLogin Button_Ok", "wait 1",
			"tap SceneMenu Button_Help", "wait 0.3", "tap SceneHelp Button_Back", "wait 0.3");
		Assert.True(run.Shown("SceneMenu/SignOut"));
		Assert.False(run.Shown("SceneMenu/GooglePannel"));
	}

	[Fact]
	public void BubblesRiseAndRespawnCameraShakesPanelViewportFollowsCorners()
	{
		var run = new GameRun().ToMenu();
		var bubbles = Enumerable.Range(0, 20).Select(i => run["SceneMenu/Bubbles/_bubble[" + i + "]"].transform).ToArray();
		float[] first = bubbles.Select(b => b.localPosition.y).ToArray();
		run.Do("wait 0.1");
		Assert.All(Enumerable.Range(0, 20), i => Assert.True(bubbles[i].localPosition.y > first[i]));
		// Within 12 s each bubble reaches the top and starts again from the bottom.
		var respawned = new bool[20];
		// 600 steps of 0.02 s make the 12 s; a bubble whose y drops since the last step has
		// started again and must land between -280 and -250.
		for (int frame = 0; frame < 600; frame++)
		{
			float[] last = bubbles.Select(b => b.localPosition.y).ToArray();
			run.Do("wait 0.02");
			for (int i = 0; i < 20; i++)
			{
				float y = bubbles[i].localPosition.y;
				Assert.InRange(y, -280f, 350f);
				if (y < last[i]) { respawned[i] = true; Assert.InRange(y, -280f, -250f); }
			}
		}
		Assert.All(respawned, Assert.True);

		var panel = run["StretchPannel"].transform;
		// Shaking twice checks that a second shake also ends with the panel back at zero after 0.6
		// s.
		for (int shake = 0; shake < 2; shake++)
		{
			run.Get<CameraManager>("Camera").ShakeCamera(new Vector3(20, 20, 0), 0.5f);
			run.Do("wait 0.1");
			Assert.NotEqual(Vector3.zero, panel.localPosition);
			run.Do("wait 0.5");
			Assert.Equal(Vector3.zero, panel.localPosition);
		}

		Rect before = run.Get<Camera>("Camera").rect;
		// Moving the top-left corner marker inward narrows and shortens the camera rect on the
		// next frame; after that the rect holds still.
		run["Camera/topLeft"].transform.localPosition = new Vector3(-0.5f, 0.5f, 0);
		run.Do("wait 0.02");
		Rect after = run.Get<Camera>("Camera").rect;
		Assert.True(after.x > before.x && after.width < before.width && after.height < before.height, before + " -> " + after);
		run.Do("wait 0.1");
		Assert.Equal(after, run.Get<Camera>("Camera").rect);
	}

	[Fact]
	public void AnalyticsSessionRunsFromStartToExit()
	{
		var run = new GameRun().ToMenu();
		var analytics = run.Get<GoogleAnalyticsV3>("GoogleAnalytics");
		Assert.True(analytics.SessionRunning);
		// Only the start event is sent before the exit; the exit event comes with Ok, and the
		// session stops.
		Assert.Equal(new[] { "게임 Start" }, analytics.Events.Select(e => e.category));
		run.Do("tap SceneMenu Button_Cancle", "wait 0.3", "tap SceneExitPopup Button_Ok");
		Assert.Equal(new[] { "게임 Start", "게임 종료 선택" }, analytics.Events.Select(e => e.category));
		Assert.False(analytics.SessionRunning);
	}

	[Fact]
	public void UnknownCommandOrObjectPrintsOneLineAndTheGameGoesOn()
	{
		var run = new GameRun().ToMenu();
		// Split leaves an empty piece after the last newline, so the next line written lands at
		// index lines - 1. Example: "a\nb\n" splits into 3 pieces and the next line is piece 2.
		int lines = run.Output.ToString().Split('\n').Length;
		run.Do("jump", "tap Nobody Button_Play");
		// TrimEnd drops any '\r' the writer's line ending leaves before '\n'.
		Assert.Equal(new[] { "unknown command: jump", "no object Nobody" }, run.Output.ToString().Split('\n').Skip(lines - 1).Take(2).Select(l => l.TrimEnd()));
		run.Do("tap SceneMenu Button_Help", "wait 0.5");
		Assert.True(run.Shown("SceneHelp"));
	}
}
