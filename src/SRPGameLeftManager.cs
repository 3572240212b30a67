/*
 * Runs the left player's rock-scissors-paper quiz. QuizGenerator shows a hand sprite and a win,
 * lose or draw call, and stores which of the three buttons answers it. Each button handler
 * compares its own index with answerIndex and calls SolvingDone or SolvingError. Both show a
 * result mark and generate the next quiz. Input is ignored while the left timer is in its
 * post-timeout delay.
 */
using UnityEngine;

public class SRPGameLeftManager : MonoBehaviour {

    public GameScoreBoardController _scoreBoardController;
    public GameHeartController _heartController;
    public SRPGameTimeLeftController _timerController;
    public QuizLeftResult _resultLeft;

    public UILabel _directives;

    public UISprite CalIcon;
    public UISprite CalText;

    int leftNum;
    int callIndex;
    int answerIndex;

    private int _quizCount;
    private int _quizRandomMax;

    public int _comboCount;

    public void init()
    {
        if (MainGameManager._languages == (int)MainGameManager.Languages.Korean && GlobalData.Instance._dataManger.getData("_skin") < 2) {
            CalText.width = 159;
            CalText.height = 67;
        } 

        _quizCount = 0;
        _comboCount = 0;
        QuizGenerator();
    }
    public void QuizGenerator()
    {
        // The bound for callIndex is 1 for the first 5 quizzes, 2 for the next 5 and 3 after that.
        // callIndex 0, 1 and 2 mean win, lose and draw.
        if (_quizCount < 5) {
            _quizRandomMax = 1;
        } else if(_quizCount < 10) {
            _quizRandomMax = 2;
        } else {
            _quizRandomMax = 3;
        }

        callIndex = Utils.getRandomInt(0, _quizRandomMax);
        leftNum = Utils.getRandomInt(0, 3);

        switch (leftNum) { 
            case 0: CalIcon.spriteName = "05_Game_S"; break;
            case 1: CalIcon.spriteName = "05_Game_R"; break;
            case 2: CalIcon.spriteName = "05_Game_P"; break;
        }

        switch (callIndex) { 
            case 0: CalText.spriteName = "SRP_Text_Win";
                if (MainGameManager._languages == (int)MainGameManager.Languages.Korean) { CalText.spriteName = "KOR_SRP_Text_Win"; }
                // The win answer is leftNum plus one, wrapping around: leftNum 1 gives 2, and
                // leftNum 2 gives 0.
                if (leftNum == 2) { answerIndex = 0; } else { answerIndex = leftNum + 1; } 
                break;
            case 1: CalText.spriteName = "SRP_Text_Lose";
                if (MainGameManager._languages == (int)MainGameManager.Languages.Korean) { CalText.spriteName = "KOR_SRP_Text_Lose"; }
                // The lose answer is leftNum minus one, wrapping around: leftNum 0 gives 2, and
                // leftNum 1 gives 0.
                if (leftNum == 0) { answerIndex = 2; } else { answerIndex = leftNum - 1; }
                break;
            case 2: CalText.spriteName = "SRP_Text_Draw";
                if (MainGameManager._languages == (int)MainGameManager.Languages.Korean) { CalText.spriteName = "KOR_SRP_Text_Draw"; }
                answerIndex = leftNum; 
                break;
        }
    }

    void ButtonLeft(){
        if (_timerController._delay)
            return;

        if (answerIndex == 0){
            SolvingDone();
        } else {
            SolvingError();
        }
    }

    void ButtonCenter(){
        if (_timerController._delay)
            return;

        if (answerIndex == 1){
            SolvingDone();
        } else {
            SolvingError();
        }
    }

    void ButtonRight(){
        if (_timerController._delay)
            return;

        if (answerIndex == 2){
            SolvingDone();
        } else {
            SolvingError();
        }
    }

    void SolvingDone(){
        GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
        _resultLeft.LeftResultActive (true, false);
        // Outside training, the timer restarts and a hit scores 1. In training, the timer is
        // untouched and a hit scores 1 plus the combo, so a combo of 3 adds 4. The combo is raised
        // only after scoring, so the first hit gives 1.
        if (!MainGameManager._trainingState)
        {
            _timerController.init ();
            _scoreBoardController.leftScorePlus (1);
        } 
        else 
        {
            _scoreBoardController.leftScorePlus (1 + _comboCount);
        }
        _quizCount++;
        _comboCount++;
        QuizGenerator();
    }

    void SolvingError(){
        GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
        _resultLeft.LeftResultActive (false, false);
        _comboCount = 0;
        if (!MainGameManager._trainingState)
        {
            _heartController.lifeLoss ();
            _timerController.init ();
        }
        QuizGenerator();
    }
}
