/*
 * Seeds every saved integer setting with defaults on first run, then copies the sound, language
 * and login state into static fields used elsewhere. The first-run test relies on getData
 * returning 0 for a key never written, so a "_firstPlay" of 0 means nothing was stored yet. It is
 * set to 1 in the same pass, so later launches skip the seeding.
 */
using UnityEngine;

public class DataManager : Master {

	private int _firstPlay;

	public void init(){
		_firstPlay = getData ("_firstPlay");
		if (_firstPlay == 0) {
			setData ("_firstPlay", 1);

			setData ("_gameCount", 0);
			setData ("_dailyCount", 0);

			setData ("_soundState", 1);
			setData ("_language", 2);

			setData ("_googleLogin", 0);

			setData ("_skin", 0);
			setData ("_freeSkin", 0);
			setData ("_seaSkin", 0);
			setData ("_paperSkin", 0);

			setData ("_clockNewGame", 0);
			setData ("_resoningNewGame", 0);
			setData ("_cristmasNotice", 0);

			setData ("_attendance", 0);
			setData ("_nowDay", 0);
			setData ("_nowMonth", 0);

			// 업적 Play Count -> UI에서 가져오지 말고 Data Manager를 통해서 값 저장
			setData ("_Achievements_gamePlayCount", 0);
			// 업적 클래식 점수
			setData ("_Achievements_classicScore", 0);
			// 업적 인식 점수
			setData ("_Achievements_recognitionScore", 0);
			// 업적 차이 점수
			setData ("_Achievements_differenceScore", 0);
			// 업적 밸런스
			setData ("_Achievements_balance", 0);
			// 업적 ding
			setData ("_Achievements_ding", 0);

			setData ("_bestLeftScore", 0);
			setData ("_bestRightScore", 0);
			setData ("_bestTotalScore", 0);

			setData ("_SRPbestLeftScore", 0);
			setData ("_SRPbestRightScore", 0);
			setData ("_SRPbestTotalScore", 0);

			setData ("_MgameBestScore", 0);

			setData ("_ColorbestLeftScore", 0);
			setData ("_ColorbestRightScore", 0);
			setData ("_ColorbestTotalScore", 0);

			setData ("_Training_Classic_Best", 0);
			setData ("_Training_Cognitive_Best", 0);
			setData ("_Training_Memory_Best", 0);

			setData ("_PairbestTotalScore", 0);

			setData ("_ClassicTwobestLeftScore", 0);
			setData ("_ClassicTwobestRightScore", 0);
			setData ("_ClassicTwobestTotalScore", 0);

			setData ("_ClockGameBest", 0);

			setData ("_ResoningBest", 0);
		}

		// Login is reset to false first, so only a stored value of 1 turns it on, and the play
		// count is loaded only in that case.
		MainGameManager._googleLogin = false;

		SoundManager._soundState = getData ("_soundState");
		MainGameManager._languages = getData ("_language");

		if (getData ("_googleLogin") == 1) {
			MainGameManager._googleLogin = true;
			MainGameManager._playCount = getData ("_Achievements_gamePlayCount");
		}

		// Persists the seeded values after a first run; on later runs nothing new has been set
		// before this call.
		saveData ();
	}

	public void setData(string _name, int _data) {
		playerPrefs.SetInt (_name, _data);
	}

	public int getData(string _name) {
		// A missing key reads as 0, which the first-run check in init depends on.
		return playerPrefs.GetInt (_name, 0);
	}

	public void saveData() {
		playerPrefs.Save ();
	}
}
