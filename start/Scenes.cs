using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the editor would have saved them: each screen's object with its components, and the
/// inspector's wiring done by one generic pass.
/// </summary>
public static class Scenes
{
	public const string First = "InfoScene";
	public const string Sample = "sampleUnity";

	static readonly string[] Games = { "04_Game", "06_SRPGame", "08_ClassicTwoGame", "10_PairGame", "11_ColorGame", "12_ClockGame", "13_ResoningGame" };
	static readonly string[] Results = { "SceneResult", "SceneClockResult", "SceneResoningResult" };

	/// <summary>
	/// The methods that each screen's buttons call, by the object's address without a shared name's #n or a slot's [n];
	/// the README's table of screens and buttons mirrors it.
	/// </summary>
	public static readonly (string screen, string[] methods)[] Buttons = new[]
	{
		("SceneMenu", "Button_Play Button_Help Button_Sound Button_SkinShop Button_More Button_War Button_Cancle Button_GoogleGame_Rank "
			+ "Button_GoogleGame_Achievements Button_GoogleGame_SignIn Button_GoogleGame_SignOut"),
		("SceneHelp", "Button_Back"),
		("SceneModeSelect", "Button_Classic Button_Cognitive Button_Memory Button_Color Button_Pair Button_Clock Button_Resoning Button_ClassicTwo "
			+ "Button_Training Button_Ready Button_RaedyClose Button_Cancle"),
		("SceneGoogleLogin", "Button_Ok Button_Cancle"),
		("SceneExitPopup", "Button_Ok Button_Cancle Button_More"),
		("ScenePause", "Button_Resume Button_Replay Button_Menu Button_Sound"),
		("04_Game/QuizLeftController", "ButtonLeft ButtonCenter ButtonRight"),
		("04_Game/QuizRightController", "ButtonLeft ButtonCenter ButtonRight"),
		("06_SRPGame/QuizLeftController", "ButtonLeft ButtonCenter ButtonRight"),
		("06_SRPGame/QuizRightController", "ButtonLeft ButtonCenter ButtonRight"),
		("11_ColorGame/QuizLeftController", "Button_One Button_Two Button_Three"),
		("11_ColorGame/QuizRightController", "Button_One Button_Two Button_Three"),
		("08_ClassicTwoGame/QuizLeftController", "Button_Left Button_Center Button_Right"),
		("08_ClassicTwoGame/QuizRightController", "Button_RED Button_BLUE Button_GREEN Button_YELLOW"),
		("07_MemoryGame/MemoryCard(Clone)", "Button_Card_Flip"),
		("10_PairGame/PairCard(Clone)", "Button_Card_Flip"),
		("12_ClockGame", string.Join(" ", Enumerable.Range(1, 12).Select(h => "Button_Hour_" + h)
			.Concat(Enumerable.Range(0, 12).Select(m => "Button_Min_" + (m * 5).ToString("00")))) + " Button_OK"),
		("13_ResoningGame/_resoningButton", "Button_Press"),
		("79_DailyTrainingScene", "Button_Play Button_Menu"),
		("SkinShop", "Button_BasicSkin Button_FreeSkin Button_SeaSkin Button_CreyonSkin Button_Buy Button_Cancle Button_ShopClose"),
		("sampleUnity", "onClick_Login onClick_InAppBilling onClick_Logout"),
	}.Concat(Games.Select(game => (game, "Button_Tutorial GameMenu RePlay")))
		.Concat(Results.Select(result => (result, "Button_Play Button_Menu Button_GoogleGame_Rank Button_GoogleGame_Achievements")))
		.Select(row => (row.Item1, row.Item2.Split(' '))).ToArray();

	public static void Register()
	{
		Host.RegisterLevel(First, BuildFirst);
		// The four skins differ only in art.
		foreach (string level in new[] { "MainUI", "FreeSkinScene", "SeaSkinUIScene", "PaperSkinScene" })
			Host.RegisterLevel(level, BuildMain);
		Host.RegisterLevel(Sample, BuildSample);
	}

	static void BuildFirst()
	{
		Make("InfoScene", null, typeof(InfoSceneManager));
		Make("LogoScene", null, typeof(LogoSceneManager)).SetActive(false);
		Wire();
	}

	static void BuildSample()
	{
		Make("sampleUnity", null, typeof(sampleUnity), typeof(PGManUnity_Android));
		Make("output", null, typeof(Text));
	}

	static void BuildMain()
	{
		// The viewport camera measures its corners through the UI camera, not through itself.
		var uiCamera = Make("UICamera", null, typeof(Camera));
		var camera = Make("Camera", null, typeof(Camera), typeof(UIViewport), typeof(CameraManager));
		camera.GetComponent<UIViewport>().sourceCamera = uiCamera.GetComponent<Camera>();
		Make("topLeft", camera).transform.localPosition = new Vector3(-1, 1, 0);
		Make("bottomRight", camera).transform.localPosition = new Vector3(1, -1, 0);
		Make("StretchPannel", null);
		// Their Start must have run before MainGameManager.Start uses them.
		Make("SoundController", null, typeof(SoundManager));
		Make("AdmobController", null, typeof(AdmobController));
		Make("GoogleAnalytics", null, typeof(GoogleAnalyticsV3));
		Make("BrivevexManager", null, typeof(BrivevexManager), typeof(PGManUnity_Android));
		var manager = Make("GameManager", null, typeof(MainGameManager)).GetComponent<MainGameManager>();
		var countdown = Make("GameCountdown", null, typeof(GameCountdownController));

		var menu = Make("SceneMenu", null, typeof(MenuSceneManager));
		Make("Bubbles", menu, typeof(BubblePopController));
		manager.SceneMenu = menu;
		manager.SceneHelp = Make("SceneHelp", null, typeof(HelpsceneManager));
		manager.SceneModeSelect = Make("SceneModeSelect", null, typeof(ModeSelectManager));
		manager.SceneGoogleLogin = Make("SceneGoogleLogin", null, typeof(GoogleLoginManager));
		manager.SceneExitPopup = Make("SceneExitPopup", null, typeof(ExitPopupManager));
		menu.GetComponent<MenuSceneManager>().Popup_Exit = manager.SceneExitPopup;
		manager.ScenePause = Make("ScenePause", null, typeof(PauseSceneManager));

		manager.SceneGame = Make("04_Game", null, typeof(GameSceneManager));
		manager.SceneSRPGame = Make("06_SRPGame", null, typeof(SRPGameSceneManager));
		manager.SceneMemoryGame = Make("07_MemoryGame", null, typeof(MemoryGameManager));
		manager.SceneClassicTwoGame = Make("08_ClassicTwoGame", null, typeof(ClassicTwoGameMainManager));
		manager.ScenePairGame = Make("10_PairGame", null, typeof(PairGameSceneManager));
		manager.SceneColorGame = Make("11_ColorGame", null, typeof(ColorGameSceneManager));
		manager.SceneClockGame = Make("12_ClockGame", null, typeof(ClockGameManager));
		manager.SceneResoningGame = Make("13_ResoningGame", null, typeof(ResoningGameManager));
		manager.SceneDailyTraining = Make("79_DailyTrainingScene", null, typeof(DailyTrainingSceneManager));
		manager.SceneResult = Make("SceneResult", null, typeof(ResultSceneManager));
		manager.SceneClockResult = Make("SceneClockResult", null, typeof(ClockResultManager));
		manager.SceneResoningResult = Make("SceneResoningResult", null, typeof(ResoningResultManager));
		manager.SceneSkinShop = Make("SkinShop", null, typeof(SkinShopManager));

		// The games that report to the result screen keep their score boards by name; the three that the daily
		// training plays keep its clock under their TrainingScene.
		var result = manager.SceneResult.GetComponent<ResultSceneManager>();
		result._scoreBoard = Make("scoreBoard", manager.SceneGame, typeof(GameScoreBoardController)).GetComponent<GameScoreBoardController>();
		result._SRPscoreBoard = Make("scoreBoard", manager.SceneSRPGame, typeof(GameScoreBoardController)).GetComponent<GameScoreBoardController>();
		result._ColorscoreBoard = Make("scoreBoard", manager.SceneColorGame, typeof(GameScoreBoardController)).GetComponent<GameScoreBoardController>();
		result._ClassicTwoscoreBoard = Make("scoreBoard", manager.SceneClassicTwoGame, typeof(GameScoreBoardController)).GetComponent<GameScoreBoardController>();
		var training = manager.SceneDailyTraining.GetComponent<DailyTrainingSceneManager>();
		training._classicTime = TrainingClock(manager.SceneGame);
		training._srpTime = TrainingClock(manager.SceneSRPGame);
		training._memoryTime = TrainingClock(manager.SceneMemoryGame);

		// The quiz timers belong to the mode's own part, which the daily training turns off.
		ModeTimers(manager.SceneGame, typeof(GameTimerLeftController), typeof(GameTimerRightController));
		ModeTimers(manager.SceneSRPGame, typeof(SRPGameTimeLeftController), typeof(SRPGameTimeRightController));
		ModeTimers(manager.SceneColorGame, typeof(ColorGameTimerLeftController), typeof(ColorGameTimerRightController));
		ModeTimers(manager.SceneClassicTwoGame, typeof(ClassicTwoTimerLeftController), typeof(ClassicTwoTimerRightController));

		manager.SceneMemoryGame.GetComponent<MemoryGameManager>()._cardPrefab = Card("MemoryCard", typeof(MemoryCardButtonController));
		manager.ScenePairGame.GetComponent<PairGameSceneManager>()._cardPrefab = Card("PairCard", typeof(PairCardButtonController));

		// Parts that lie under another part of their screen, which shows and hides them with it: each game's tutorial
		// labels and example hint, the sign-in question and gauge, the ready popup's text.
		foreach (var game in Host.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(c => c.GetType().GetField("tutorialScene") != null).ToArray())
			Nest(game, "tutorialScene", game.GetType().GetFields().Select(f => f.Name).Where(n => n.StartsWith("_tutorial_") || n.StartsWith("_tutoHint_")).ToArray());
		var login = manager.SceneGoogleLogin.GetComponent<GoogleLoginManager>();
		Nest(login, "_loginForm", "_loginTitle", "_loginYes", "_loginNo");
		Nest(login, "_loadingForm", "_loadingText", "_loadingForeGage");
		// The ready popup waits below the screen, where Button_RaedyClose leaves it.
		Nest(manager.SceneModeSelect.GetComponent<ModeSelectManager>(), "_readyPopup", "_readyLabel").transform.localPosition = new Vector3(0, -480, 0);

		Wire();
		var menuManager = menu.GetComponent<MenuSceneManager>();
		menuManager._popupLanguage.onChange.Add(new EventDelegate(menuManager, "languageChange"));
		menuManager.newGameNotice.gameObject.SetActive(false);
		// The games write their touch prompt through the label on that object.
		foreach (GameObject prompt in Host.Objects.Where(o => o.name == "_touchLabel").ToArray())
			prompt.AddComponent<UILabel>();
		// Saved hidden: the time-over signs and the right/wrong marks, which the games show; the sign-in gauge, which
		// its OK shows; the ready popup and its button, which Button_Ready shows.
		var hidden = new[] { "_timeOverScene", "_resultLeft", "_resultRight", "_QuizAnswerResult", "_loadingForm", "_readyPopup", "_readyPopupButton" };
		foreach (GameObject sign in Host.Objects.Where(o => hidden.Contains(o.name)).ToArray())
			sign.SetActive(false);
		// The menu's siblings wait for their Active methods.
		foreach (GameObject screen in new[] { countdown, manager.SceneHelp, manager.SceneModeSelect, manager.SceneGoogleLogin, manager.ScenePause,
			manager.SceneGame, manager.SceneSRPGame, manager.SceneMemoryGame, manager.SceneClassicTwoGame, manager.ScenePairGame, manager.SceneColorGame,
			manager.SceneClockGame, manager.SceneResoningGame, manager.SceneDailyTraining, manager.SceneResult, manager.SceneClockResult,
			manager.SceneResoningResult, manager.SceneSkinShop })
			screen.SetActive(false);
	}

	static DailyTrainingTimeManager TrainingClock(GameObject game)
	{
		return Make("trainingTime", Make("TrainingScene", game), typeof(DailyTrainingTimeManager)).GetComponent<DailyTrainingTimeManager>();
	}

	static void ModeTimers(GameObject game, Type left, Type right)
	{
		// The right/wrong marks stay on the game, shown in training too.
		Make("_resultLeft", game, typeof(QuizLeftResult));
		Make("_resultRight", game, typeof(QuizRightResult));
		var mode = Make("ModeScene", game);
		Make("leftTimerController", mode, left);
		Make("rightTimerController", mode, right);
	}

	static GameObject Nest(MonoBehaviour owner, string parent, params string[] fields)
	{
		var under = Make(parent, owner.gameObject);
		foreach (string name in fields)
		{
			var type = owner.GetType().GetField(name).FieldType;
			Make(name, under, type == typeof(GameObject) ? new Type[0] : new[] { type });
		}
		return under;
	}

	/// <summary>A card prefab: outside the scene, wired to its own children, copied by Instantiate.</summary>
	static GameObject Card(string name, Type controller)
	{
		var card = Make(name, null, controller);
		Wire(card);
		return Host.MakePrefab(card);
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		foreach (var c in components) go.AddComponent(c);
		return go;
	}

	static bool IsWidget(Type t) { return typeof(UIWidget).IsAssignableFrom(t) || t == typeof(UIButton) || t == typeof(UIPopupList) || t == typeof(Text); }

	static Transform Root(Transform t) { while (t.parent != null) t = t.parent; return t; }

	/// <summary>
	/// The inspector's part: every empty public field gets its object. A GameObject, Transform or widget field gets the
	/// child of its name, made where missing; a component field the nearest component of its type (up through the
	/// parents to its screen), else the only one on a screen's root, else a child of its name with one; an array
	/// slot a child named after the field and the slot.
	/// </summary>
	static void Wire(GameObject root = null)
	{
		var queue = new Queue<MonoBehaviour>((root == null ? Host.Objects.ToArray() : Host.Tree(root.transform).Select(t => t.gameObject))
			.SelectMany(o => o.GetComponents<MonoBehaviour>()));
		while (queue.Count > 0)
		{
			var owner = queue.Dequeue();
			var fields = owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach (var f in fields)
			{
				if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()) && f.GetValue(owner) is Array slots)
				{
					for (int i = 0; i < slots.Length; i++)
						if (slots.GetValue(i) == null) slots.SetValue(Child(owner, f.Name + "[" + i + "]", f.FieldType.GetElementType(), queue), i);
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(owner) as UnityEngine.Object == null)
				{
					bool several = fields.Count(g => g.FieldType == f.FieldType) > 1;
					f.SetValue(owner, Resolve(owner, f.Name, f.FieldType, several, queue));
				}
			}
		}
	}

	static object Resolve(MonoBehaviour owner, string name, Type type, bool several, Queue<MonoBehaviour> queue)
	{
		if (type == typeof(GameObject) || type == typeof(Transform) || type == typeof(AudioClip) || IsWidget(type) || several)
			return Child(owner, name, type, queue);
		for (var t = owner.transform; t != null; t = t.parent)
		{
			var near = Host.Tree(t).Select(x => x.gameObject.GetComponent(type)).FirstOrDefault(c => c != null);
			if (near != null) return near;
		}
		var onRoots = Host.Objects.Where(o => o.transform.parent == null).Select(o => o.GetComponent(type)).Where(c => c != null).ToArray();
		return onRoots.Length == 1 ? onRoots[0] : Child(owner, name, type, queue);
	}

	static object Child(MonoBehaviour owner, string name, Type type, Queue<MonoBehaviour> queue)
	{
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		var go = Host.Tree(owner.transform).Skip(1).Select(t => t.gameObject).FirstOrDefault(o => o.name == name && (type == typeof(GameObject) || type == typeof(Transform) || o.GetComponent(type) != null))
			?? Make(name, owner.gameObject);
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		var c = go.GetComponent(type);
		if (c == null)
		{
			c = go.AddComponent(type);
			if (c is MonoBehaviour mb) queue.Enqueue(mb);
		}
		return c;
	}
}
