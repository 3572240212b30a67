/*
 * Counts down the left quiz's answer time each frame while _gameStart is set, draining the
 * _gageTime fill. When the time runs out, it plays the error sound, shows a timeout result, costs
 * a heart and starts a 0.5 s pause marked by the public _delay flag. After that pause it resets
 * the count and asks the left quiz for a new question.
 */
using UnityEngine;

public class GameTimerLeftController : MonoBehaviour
{

    public GameHeartController heartController;
    public GameQuizLeftController leftQuiz;
    
    public QuizLeftResult _resultLeft;
    public UISprite _gageTime;

    private float _time;
    private float _delayTime;
    public bool _delay;

    float _timeTick = 4.5f;

    private void Update()
    {
        if (GameSceneManager._gameStart)
        {
            if (!_delay)
            {
                _time += Time.deltaTime;
                // The fill is divided by the global _timeTick, not this one. For example, with
                // 4.5 s here, 4 there and 1.5 s gone, the fill is 3 / 4 = 0.75.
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
        // The limit comes from MainGameManager._gameTime; e.g. at 4, a timeout fires once 4 s have
        // run, and the pause adds 0.5 s before the next quiz appears.
        _timeTick = MainGameManager._gameTime;
        _time = 0;
        _delay = false;
        _gageTime.fillAmount = 1;

    }
}
