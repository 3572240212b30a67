/*
 * Mirrors the left timer for the right player. Update advances _time only while
 * ClassicTwoGameMainManager._gameStart is set and _delay is false. On reaching _timeTick it
 * reports a timeout through _resultRight, takes a life without checking training state and starts
 * a 0.5 s pause.
 */
using UnityEngine;

public class ClassicTwoTimerRightController : MonoBehaviour
{
    public GameHeartController heartController;
    public ClassicTwoNewrightManager rightQuiz;

    public QuizRightResult _resultRight;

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
                _gageTime.fillAmount = (_timeTick - _time) / MainGameManager._timeTick;
                if (_time >= _timeTick)
                {
                    GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
                    _resultRight.RightResultActive(false, true);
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
                    // When the pause ends, the clock restarts at zero and rightQuiz builds a new
                    // question. init does the same reset but also reloads _timeTick from
                    // MainGameManager._gameTime and refills the gauge.
                    _time = 0;
                    _delay = false;
                    rightQuiz.QuizGenerator();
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
