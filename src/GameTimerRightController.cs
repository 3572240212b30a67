/*
 * Counts down the right quiz's answer time each frame while _gameStart is set, draining the
 * _gageTime fill. On timeout it plays the error sound, shows a timeout result, costs a heart and
 * pauses 0.5 s, then resets and generates a new right quiz. GameQuizRightController reads _delay
 * to drop presses during that pause and calls init after each answer to restart the count.
 */
using UnityEngine;

public class GameTimerRightController : MonoBehaviour
{

    public GameHeartController heartController;
    public GameQuizRightController rightQuiz;

    public QuizRightResult _resultRight;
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
                // 4.5 s here, 4 there and 3 s gone, the fill is 1.5 / 4 = 0.375.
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
                    _time = 0;
                    _delay = false;
                    rightQuiz.QuizGenerator();
                }
            }
        }
    }

    public void init()
    {
        // The limit comes from MainGameManager._gameTime; e.g. at 4, a timeout fires once 4 s have
        // run.
        _timeTick = MainGameManager._gameTime;
        _time = 0;
        _delay = false;
        _gageTime.fillAmount = 1;

    }
}
