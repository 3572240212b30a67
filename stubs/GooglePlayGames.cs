// Stand-in for the Google Play Games plug-in: signs in a local player, keeps reported achievements and scores in memory, answers on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		/// <summary>Test switch: while true, sign-in answers false.</summary>
		public static bool SignInFails;

		static PlayGamesPlatform _instance;
		public static PlayGamesPlatform Instance { get { return _instance ?? (_instance = new PlayGamesPlatform()); } }

		public static void Activate()
		{
			Social.Active = Instance;
			Debug.Log("[PlayGames] activated as Social.Active");
		}

		readonly LocalPlayer _user = new LocalPlayer();
		readonly Dictionary<string, double> _achievements = new Dictionary<string, double>();
		readonly Dictionary<string, long> _scores = new Dictionary<string, long>();

		public ILocalUser localUser { get { return _user; } }
		public IReadOnlyDictionary<string, double> Achievements { get { return _achievements; } }
		public IReadOnlyDictionary<string, long> Scores { get { return _scores; } }
		public RealTimeMultiplayerClient RealTime { get { return new RealTimeMultiplayerClient(_user); } }

		public void ReportProgress(string id, double percent, Action<bool> callback)
		{
			bool ok = _user.authenticated;
			if (ok) _achievements[id] = percent;
			Debug.Log("[PlayGames] ReportProgress " + id + " " + percent + "% " + (ok ? "recorded" : "refused: not signed in"));
			Host.Post(() => callback(ok));
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = _user.authenticated;
			// Each report overwrites the stored score, even with a lower one; a Play Games
			// leaderboard keeps the player's best.
			if (ok) _scores[board] = score;
			Debug.Log("[PlayGames] ReportScore " + score + " on " + board + " " + (ok ? "recorded" : "refused: not signed in"));
			Host.Post(() => callback(ok));
		}

		public void ShowAchievementsUI()
		{
			// Only logs the recorded progress in this stub; the real platform opens its
			// achievements screen.
			Debug.Log("[PlayGames] achievements: " + string.Join(", ", Format(_achievements)));
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("[PlayGames] leaderboards: " + string.Join(", ", Format(_scores)));
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Debug.Log("[PlayGames] leaderboard " + board + ": " + (_scores.TryGetValue(board, out score) ? score.ToString() : "no score"));
		}

		public void SignOut()
		{
			_user.authenticated = false;
			Debug.Log("[PlayGames] signed out");
		}

		static IEnumerable<string> Format<T>(Dictionary<string, T> entries)
		{
			foreach (var e in entries) yield return e.Key + "=" + e.Value;
		}

		class LocalPlayer : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				Host.Post(() => {
					// Succeeds without any account prompt unless SignInFails is set; the real
					// platform runs the Google sign-in flow.
					authenticated = !SignInFails;
					Debug.Log("[PlayGames] sign-in " + (authenticated ? "succeeded: local player" : "failed"));
					callback(authenticated);
				});
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public interface RealTimeMultiplayerListener
	{
		void OnRoomConnected(bool success);
	}

	public class RealTimeMultiplayerClient
	{
		readonly ILocalUser _user;
		internal RealTimeMultiplayerClient(ILocalUser user) { _user = user; }

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			bool ok = _user.authenticated;
			Debug.Log("[PlayGames] quick game for " + minOpponents + "-" + maxOpponents + " opponents, variant " + variant + ": " + (ok ? "room connected" : "not signed in"));
			Host.Post(() => listener.OnRoomConnected(ok));
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class SavedGameNamespace { }
}
