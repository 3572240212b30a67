using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// 구글 게임 대전: 상대 한 명과의 빠른 실시간 게임을 요청하고, 방 연결 결과를 로그로 남긴다.
/// </summary>
public class MultiListener : RealTimeMultiplayerListener
{
	public static void CreateQuickGame()
	{
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, new MultiListener());
	}

	public void OnRoomConnected(bool success)
	{
		Debug.Log("MultiListener room connected : " + success);
	}
}
