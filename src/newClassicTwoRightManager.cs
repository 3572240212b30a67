/*
 * Runs a two-shape matching quiz for the right-hand player. QuizGenerator fixes a left shape
 * (always sprite 0, a random colour, no rotation) and a right shape with random sprite, colour
 * and, depending on _quizCount, rotation. It draws them on _leftObject and _rightObject, copies
 * them exactly into the button at _answerIndex, and lets randomButton fill the other two. Unless
 * the timer is in its timeout pause, a press compares that button's stored pair with the quiz
 * field by field and calls SolvingDone or SolvingError. Only correct answers raise _quizCount,
 * which unlocks more rotations at 10 and near-miss decoys at 20.
 */
using UnityEngine;

public class newClassicTwoRightManager : MonoBehaviour
{
    public GameScoreBoardController _scoreBoardController;

    public GameHeartController _heartController;
    public ClassicTwoTimerRightController _timerController;

    public QuizRightResult _resultRight;

    public UISprite _leftObject;
    public UISprite _rightObject;

    public Transform _left_Transform;
    public Transform _right_Transform;

    public Transform _button_Left_Transform;
    public Transform _button_Center_Transform;
    public Transform _button_Right_Transform;

    private int _quizCount = 0;
    private int _quizRandomMax;

    private int _answerIndex = 0;

    public UISprite[] _button_Left = new UISprite[2];
    public UISprite[] _button_Center = new UISprite[2];
    public UISprite[] _button_Right = new UISprite[2];

    /// <summary>
    /// Each quiz shape is stored as sprite index into rectName, colour row in rectColor, and z
    /// rotation in degrees. These values are zero-based and used as indexes directly.
    /// </summary>
    private int[] _quizLeft = new int[3];
    private int[] _quizRight = new int[3];

    /// <summary>
    /// A per-button pair: row 0 describes the left shape and row 1 the right shape, each with the
    /// same three fields as _quizLeft.
    /// </summary>
    private int[,] _answerLeft = new int[2, 3];
    private int[,] _answerCenter = new int[2, 3];
    private int[,] _answerRight = new int[2, 3];

    int[] rectWidth = { 300, 240, 180, 120, 60 };
    /// <summary>
    /// There are six sprites, so a sprite index must stay in 0..5. rectColor has eleven rows, so
    /// colour indexes must stay in 0..10.
    /// </summary>
    string[] rectName = { "game_ClassicTwo_Rect", "game_ClassicTwo_Tri", "game_ClassicTwo_Octagon", "game_ClassicTwo_LongRect", "game_ClassicTwo_Round", "game_ClassicTwo_Star" };

    float[,] rectColor = {  
        { 1f, 0.2705882f, 0.2705882f },
         { 1f, 0.4980392f, 0f },
         { 1f, 1f, 0f },
         { 0.4980392f, 0.7686275f, 0.1098039f },
         { 0f, 0.5333334f, 0.2156863f },
         { 0f, 0.627451f, 0.7764706f },
         { 0.03921569f, 0.3176471f, 0.6313726f },
        { 0.07450981f, 0f, 0.4862745f },
	    { 0.509804f, 0.003921569f, 0.4941176f },
	    { 0.9411765f, 0.01176471f, 0.4980392f },
	    { 0.6431373f, 0.2549020f, 0.1294118f }};

    public void init()
    {
        _quizCount = 0;
        QuizGenerator();
    }

    public void QuizGenerator()
    {
        // _quizRandomMax only serves as a difficulty flag here. Below 10 correct answers only
        // sprite 0 is turned; from 10 on, sprites 1, 3 and 5 may turn as well.
        if (_quizCount < 10)
        {
            _quizRandomMax = 3;
        }
        else
        {
            _quizRandomMax = 4;
        }

        // The scale is reset every round because only sprite 0 shrinks it to 0.7. Without the
        // reset, a previous 0.7 would carry over to the next shape.
        _right_Transform.transform.localScale = new Vector2(1, 1);

        // The left shape never varies in sprite or rotation, so on row 0 only its colour can tell
        // buttons apart.
        _quizLeft[0] = 0;
        _quizLeft[1] = Utils.getRandomInt(0, 11);
        _quizLeft[2] = 0;

        if (_quizRandomMax < 4)
        {
            _quizRight[0] = Utils.getRandomInt(0, 6);
            _quizRight[1] = Utils.getRandomInt(0, 11);

            // Sprite 0 is always shown at 45 degrees and 0.7 scale, in both difficulty branches.
            if (_quizRight[0] == 0)
            {
                _quizRight[2] = 45;
                _right_Transform.transform.localScale = new Vector2(0.7f, 0.7f);
            }
            else
            {
                _quizRight[2] = 0;
            }

            _right_Transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _quizRight[2]));
        }
        else
        {
            _quizRight[0] = Utils.getRandomInt(0, 6);
            _quizRight[1] = Utils.getRandomInt(0, 11);

            if (_quizRight[0] == 0)
            {
                _quizRight[2] = 45;
                _right_Transform.transform.localScale = new Vector2(0.7f, 0.7f);
            }
            else if (_quizRight[0] == 1)
            {
                // Rotation steps depend on the sprite: 1 and 5 turn in quarter turns, 3 in eighth
                // turns, and the others stay at 0. For example, sprite 3 with a draw of 5 turns
                // 225 degrees.
                _quizRight[2] = 90 * Utils.getRandomInt(0, 4);
            }
            else if (_quizRight[0] == 3)
            {
                _quizRight[2] = 45 * Utils.getRandomInt(0, 8);
            }
            else if (_quizRight[0] == 5)
            {
                _quizRight[2] = 90 * Utils.getRandomInt(0, 4);
            }
            else
            {
                _quizRight[2] = 0;
            }

            _right_Transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _quizRight[2]));
        }

        _leftObject.spriteName = rectName[_quizLeft[0]];
        _leftObject.color = new Color(rectColor[_quizLeft[1], 0], rectColor[_quizLeft[1], 1], rectColor[_quizLeft[1], 2]);

        _rightObject.spriteName = rectName[_quizRight[0]];
        _rightObject.color = new Color(rectColor[_quizRight[1], 0], rectColor[_quizRight[1], 1], rectColor[_quizRight[1], 2]);

        // _answerIndex records where the copy goes, but QuizResultCheck does not read it.
        // Correctness is decided by the button's content alone.
        _answerIndex = Utils.getRandomInt(0, 3);

        // The correct button gets all six values copied, including rotation, so it passes
        // QuizResultCheck's exact comparison.
        if(_answerIndex == 0)
        {
            _answerLeft[0, 0] = _quizLeft[0];
            _answerLeft[0, 1] = _quizLeft[1];
            _answerLeft[0, 2] = _quizLeft[2];

            _answerLeft[1, 0] = _quizRight[0];
            _answerLeft[1, 1] = _quizRight[1];
            _answerLeft[1, 2] = _quizRight[2];

            randomButton(_answerCenter);
            randomButton(_answerRight);
        }
        else if(_answerIndex == 1)
        {
            _answerCenter[0, 0] = _quizLeft[0];
            _answerCenter[0, 1] = _quizLeft[1];
            _answerCenter[0, 2] = _quizLeft[2];

            _answerCenter[1, 0] = _quizRight[0];
            _answerCenter[1, 1] = _quizRight[1];
            _answerCenter[1, 2] = _quizRight[2];

            randomButton(_answerLeft);
            randomButton(_answerRight);
        }
        else
        {
            _answerRight[0, 0] = _quizLeft[0];
            _answerRight[0, 1] = _quizLeft[1];
            _answerRight[0, 2] = _quizLeft[2];

            _answerRight[1, 0] = _quizRight[0];
            _answerRight[1, 1] = _quizRight[1];
            _answerRight[1, 2] = _quizRight[2];

            randomButton(_answerLeft);
            randomButton(_answerCenter);
        }

        // Button scale is reset to 1, and then each button's row-1 sprite decides whether it
        // shrinks, the same way _right_Transform is handled above.
        _button_Left_Transform.transform.localScale = new Vector2(1, 1);
        _button_Center_Transform.transform.localScale = new Vector2(1, 1);
        _button_Right_Transform.transform.localScale = new Vector2(1, 1);

        _button_Left[0].spriteName = rectName[_answerLeft[0, 0]];
        _button_Left[0].color = new Color(rectColor[_answerLeft[0, 1], 0], rectColor[_answerLeft[0, 1], 1], rectColor[_answerLeft[0, 1], 2]);
        _button_Left[1].spriteName = rectName[_answerLeft[1, 0]];
        _button_Left[1].color = new Color(rectColor[_answerLeft[1, 1], 0], rectColor[_answerLeft[1, 1], 1], rectColor[_answerLeft[1, 1], 2]);

        if(_answerLeft[1, 0] == 0)
        {
            _button_Left_Transform.transform.localScale = new Vector2(0.7f,0.7f);
        }

        // The button transform takes row 1's rotation, matching how _right_Transform takes
        // _quizRight[2].
        _button_Left_Transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _answerLeft[1, 2]));

        _button_Center[0].spriteName = rectName[_answerCenter[0, 0]];
        _button_Center[0].color = new Color(rectColor[_answerCenter[0, 1], 0], rectColor[_answerCenter[0, 1], 1], rectColor[_answerCenter[0, 1], 2]);
        _button_Center[1].spriteName = rectName[_answerCenter[1, 0]];
        _button_Center[1].color = new Color(rectColor[_answerCenter[1, 1], 0], rectColor[_answerCenter[1, 1], 1], rectColor[_answerCenter[1, 1], 2]);

        if (_answerCenter[1, 0] == 0)
        {
            _button_Center_Transform.transform.localScale = new Vector2(0.7f, 0.7f);
        }

        _button_Center_Transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _answerCenter[1, 2]));

        _button_Right[0].spriteName = rectName[_answerRight[0, 0]];
        _button_Right[0].color = new Color(rectColor[_answerRight[0, 1], 0], rectColor[_answerRight[0, 1], 1], rectColor[_answerRight[0, 1], 2]);
        _button_Right[1].spriteName = rectName[_answerRight[1, 0]];
        _button_Right[1].color = new Color(rectColor[_answerRight[1, 1], 0], rectColor[_answerRight[1, 1], 1], rectColor[_answerRight[1, 1], 2]);

        if (_answerRight[1, 0] == 0)
        {
            _button_Right_Transform.transform.localScale = new Vector2(0.7f, 0.7f);
        }

        _button_Right_Transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _answerRight[1, 2]));
    }

    /// <summary>
    /// Fills one decoy pair in place. Before 20 correct answers both shapes are random, with sprite
    /// 0 on the left. From 20 on, the decoy keeps the quiz's left colour and right sprite and
    /// varies only the right colour and rotation.
    /// </summary>
    private void randomButton(int[,] _buttonShapes)
    {
        if(_quizCount >= 20)
        {
            _buttonShapes[0, 0] = 0;
            _buttonShapes[0, 1] = _quizLeft[1];
            _buttonShapes[0, 2] = 0;

            _buttonShapes[1, 0] = _quizRight[0];
            _buttonShapes[1, 1] = Utils.getRandomInt(0, 11);
            
            if(_buttonShapes[1, 0] == 0)
            {
                _buttonShapes[1, 2] = 45;
            }
            else if(_buttonShapes[1, 0] == 1)
            {
                _buttonShapes[1, 2] = 90 * Utils.getRandomInt(0, 4);
            }
            else if(_buttonShapes[1, 0] == 3)
            {
                _buttonShapes[1, 2] = 45 * Utils.getRandomInt(0, 8);
            }
            else if(_buttonShapes[1, 0] == 5)
            {
                _buttonShapes[1, 2] = 90 * Utils.getRandomInt(0, 4);
            }
            else
            {
                _buttonShapes[1, 2] = 0;
            }

            // Moves the right colour off a clash with the left colour or the quiz's right colour
            // by one step. For example, 7 becomes 6, while 0, which cannot go lower, becomes 1.
            if(_buttonShapes[0, 1] == _buttonShapes[1, 1] || _buttonShapes[1, 1] == _quizRight[1])
            {
                if(_buttonShapes[1, 1] > 0)
                {
                    _buttonShapes[1, 1]--;
                }
                else if(_buttonShapes[1, 1] < 10)
                {
                    _buttonShapes[1, 1]++;
                }
            }
        }
        else
        {
            _buttonShapes[0, 0] = 0;
            _buttonShapes[0, 1] = Utils.getRandomInt(0, 11);
            _buttonShapes[0, 2] = 0;

            _buttonShapes[1, 0] = Utils.getRandomInt(0, 6);
            _buttonShapes[1, 1] = Utils.getRandomInt(0, 11);

            // Decoys use these rotation steps even while _quizCount is below 10, when the quiz
            // itself turns only sprite 0. In that stage a turned sprite 1, 3 or 5 marks a button
            // as a decoy.
            if (_buttonShapes[1, 0] == 0)
            {
                _buttonShapes[1, 2] = 45;
            }
            else if (_buttonShapes[1, 0] == 1)
            {
                _buttonShapes[1, 2] = 90 * Utils.getRandomInt(0, 4);
            }
            else if (_buttonShapes[1, 0] == 3)
            {
                _buttonShapes[1, 2] = 45 * Utils.getRandomInt(0, 8);
            }
            else if (_buttonShapes[1, 0] == 5)
            {
                _buttonShapes[1, 2] = 90 * Utils.getRandomInt(0, 4);
            }
            else
            {
                _buttonShapes[1, 2] = 0;
            }
        }
    }

    /// <summary>
    /// A press is dropped while the timer is in its timeout pause, so it can neither score nor cost
    /// a life.
    /// </summary>
    public void Button_Left()
    {
        if (_timerController._delay) return;

        QuizResultCheck(_answerLeft);
    }

    public void Button_Center()
    {
        if (_timerController._delay) return;

        QuizResultCheck(_answerCenter);
    }

    public void Button_Right()
    {
        if (_timerController._delay) return;

        QuizResultCheck(_answerRight);
    }

    /// <summary>
    /// Compares all three fields of both rows, and any mismatch fails. A button therefore counts as
    /// correct only if it equals the quiz in sprite, colour and rotation on both shapes.
    /// </summary>
    private void QuizResultCheck(int[,] _buttonShapes)
    {
        bool _quizResult = true;

        for (int i = 0; i < 3; i++)
        {
            if (_buttonShapes[0, i] != _quizLeft[i] || _buttonShapes[1, i] != _quizRight[i])
            {
                _quizResult = false;
            }
        }

        if (!_quizResult)
        {
            SolvingError();
        }
        else
        {
            SolvingDone();
        }
    }

    /// <summary>
    /// The score is added even in training, and the timer is reset only outside it. _quizCount
    /// rises before the next quiz, so the 10 and 20 thresholds apply immediately.
    /// </summary>
    private void SolvingDone()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
        _resultRight.RightResultActive(true, false);
        if (!MainGameManager._trainingState) _timerController.init();
        _scoreBoardController.rightScorePlus(1);

        _quizCount++;
        QuizGenerator();
    }

    /// <summary>
    /// Wrong answers leave _quizCount, and with it the difficulty, unchanged. Life loss and timer
    /// reset are skipped in training.
    /// </summary>
    private void SolvingError()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
        _resultRight.RightResultActive(false, false);
        if (!MainGameManager._trainingState)
        {
            _heartController.lifeLoss();
            _timerController.init();
        }

        QuizGenerator();
    }

}
