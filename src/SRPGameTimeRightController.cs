/*
 * Times each right-side answer while _gameStart is true. When the elapsed time reaches _timeTick,
 * it marks a timeout, costs a heart and pauses for 0.5 s with _delay set, which blocks the right
 * buttons. After the pause it restarts and asks for a new quiz. init reloads the limit from
 * MainGameManager._gameTime.
 */
using UnityEngine;

public class SRPGameTimeRightController : MonoBehaviour {

    public GameHeartController heartController;
    public SRPGameRightManager rightQuiz;
    public QuizRightResult _resultRight;

    public UISprite _gageTime;

    private float _time;
    private float _delayTime;
    private float _timeTick = 4.5f;
    
    public bool _delay;

    void Update(){
        if (SRPGameSceneManager._gameStart) {
            if (!_delay) {
                _time += Time.deltaTime;
                _gageTime.fillAmount = (_timeTick - _time) / MainGameManager._timeTick;
                // The comparison uses the local _timeTick, while the fill divides by
                // MainGameManager._timeTick.
                if (_time >= _timeTick) {
                    GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
                    _resultRight.RightResultActive (false, true);
                    heartController.lifeLoss ();
                    _delayTime = 0.5f;
                    _delay = true;
                }
            } else {
                _delayTime -= Time.deltaTime;
                if (_delayTime <= 0) {
                    _time = 0;
                    _delay = false;
                    rightQuiz.QuizGenerator ();
                }
            }
        }
    }

    public void init(){
        _timeTick = MainGameManager._gameTime;
        _time = 0;
        _delay = false;
        _gageTime.fillAmount = 1;
    }
}
