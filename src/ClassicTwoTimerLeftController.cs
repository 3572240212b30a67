/*
 * Counts down the left player's answer time each frame while the game runs and draws what remains
 * into _gageTime. On timeout it plays an error sound, shows a timeout result, takes a life and
 * pauses for 0.5 s before leftQuiz builds a new quiz.
 */
using UnityEngine;

public class ClassicTwoTimerLeftController : MonoBehaviour
{
    public GameHeartController heartController;
    public ClassicTwoQuizLeftController leftQuiz;

    public QuizLeftResult _resultLeft;

    public UISprite _gageTime;

    float _time;
    float _delayTime;

    public bool _delay = false;

    float _timeTick = 4.5f;

    void Update()
    {
        if (ClassicTwoGameMainManager._gameStart)
        {
            if (!_delay)
            {
                _time += Time.deltaTime;
                // The limit is _timeTick, but the divisor is MainGameManager._timeTick. When both
                // are 4.5, 1.5 s elapsed gives 3/4.5, about 0.67.
                _gageTime.fillAmount = (_timeTick - _time) / MainGameManager._timeTick;
                if (_time >= _timeTick)
                {
                    GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
                    _resultLeft.LeftResultActive(false, true);
                    heartController.lifeLoss();
                    _delayTime = 0.5f;
                    _delay = true;
                }
            }
            else
            {
                _delayTime -= Time.deltaTime;
                if (_delayTime <= 0)
                {
                    _time = 0;
                    _delay = false;
                    leftQuiz.QuizGenerator();
                }
            }
        }
    }

    public void init()
    {
        _timeTick = MainGameManager._gameTime;
        _time = 0;
        _delay = false;
        _gageTime.fillAmount = 1;
    }
}
