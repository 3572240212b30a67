/*
 * Runs the right-hand color-mixing quiz: it paints two base colors on the sprites and puts the
 * code of their mix on one of three buttons, with two random decoys on the others. A press is
 * scored against answerIndex and then updates sound, result display, score or hearts, and timer,
 * and generates the next quiz at once. The right timer also calls QuizGenerator after a timeout,
 * so both paths share the color and answer fields.
 */
using UnityEngine;

public class GameQuizRightController : MonoBehaviour
{
    public GameScoreBoardController _scoreBoardController;
    public GameHeartController _heartController;
    public GameTimerRightController _timerController;

    public ButtonColorController Button_0;
    public ButtonColorController Button_1;
    public ButtonColorController Button_2;

    public QuizRightResult _resultRight;

    public UISprite _leftColor;
    public UISprite _rightColor;

    Color spriteLeft = Color.white;
    Color spriteRight = Color.white;

    int leftColor = 0;
    int rightColor = 0;
    int answerColor;
    int answerIndex;

    int temp;

    int _firstDecoy, _secondDecoy;

    int _quizCount = 0;

    int _quizRandomMax;

    //색 색상 배열 입력
    int[,] colorCode = new int[,] {
        { 0, 5, 3, 6 ,12, 11 },
        { 5, 1, 4, 12 ,9, 10 },
        { 3, 4, 2, 7 ,8, 12 },
        { 6, 12, 7, 3 ,12, 12 },
        { 12, 9, 8, 12 ,4, 12 },
        { 11, 10, 12, 12 ,12, 5 },
    };

    /// <summary>
    /// RGB triples in 0..1, one row per color code 0 to 11; colorCode above maps a pair of base
    /// codes to the code of their mix, and 12 marks a pair that QuizGenerator rejects, so 12 never
    /// indexes this table.
    /// </summary>
    float[,] rectColor = new float[,] {
        //init- Yellow, 0
        {1, 1, 0,}, 
        //Mix- Blue, 1
        {39 / 255f, 114 / 255f, 178 / 255f,}, 
        //Mix- Red, 2
        {1, 0, 0,}, 
        //Mix- Orange, 3
        {1, 145 / 255f, 0,}, 
        //Mix- Violet, 4
        {113 / 255f, 54 / 255f, 151 / 255f,}, 
        //Mix- Green, 5
        {0, 142 / 255f, 91 / 255f,}, 

        //End - Yellow, 6
        {1, 199 / 255f, 0,},
        //End - Orange, 7
        {1, 99 / 255f, 1 / 255f,},
        //End - Red Pink, 8
        {198 / 255f, 3 / 255f, 126 / 255f,},
        //End - Blue, 9
        {68 / 255f, 78 / 255f, 161 / 255f,},
        //End - Blue Sky, 10
        {2 / 255f, 151 / 255f, 186 / 255f,},
        //End - Yellow Green, 11
        {138 / 255f, 200 / 255f, 25 / 255f,},
    };

    public void init()
    {
        _quizCount = 0;
        QuizGenerator();
    }

    public void QuizGenerator()
    {
        // Only the first three base codes are used until _quizCount reaches 20; after that all six
        // are used.
        _quizRandomMax = 6;

        if (_quizCount < 20)
        {
            _quizRandomMax = 3;
        }

        leftColor = Utils.getRandomInt(0, _quizRandomMax);
        // The right color is redrawn until the pair has a mix; e.g. left 0 and right 1 give
        // colorCode[0,1] = 5, the answer code, while left 3 and right 1 give 12 and are drawn
        // again.
        while (true)
        {
            rightColor = Utils.getRandomInt(0, _quizRandomMax);
            if (colorCode[leftColor, rightColor] != 12)
                break;
        }

        _leftColor.color = new Color(rectColor[leftColor, 0], rectColor[leftColor, 1], rectColor[leftColor, 2]);
        _rightColor.color = new Color(rectColor[rightColor, 0], rectColor[rightColor, 1], rectColor[rightColor, 2]);

        answerIndex = Utils.getRandomInt(0, 3);

        // The decoys must differ from the answer, and the second must also differ from the first,
        // so the three buttons show three different codes.
        while (true)
        {
            _firstDecoy = Utils.getRandomInt(0, 12);
            if (colorCode[leftColor, rightColor] != _firstDecoy)
                break;
        }

        while (true)
        {
            _secondDecoy = Utils.getRandomInt(0, 12);
            if (colorCode[leftColor, rightColor] != _secondDecoy && _firstDecoy != _secondDecoy)
                break;
        }

        if (answerIndex == 0)
        {
            Button_0.init(colorCode[leftColor, rightColor]);
            Button_1.init(_firstDecoy);
            Button_2.init(_secondDecoy);
        }
        else if (answerIndex == 1)
        {
            Button_0.init(_firstDecoy);
            Button_1.init(colorCode[leftColor, rightColor]);
            Button_2.init(_secondDecoy);
        }
        else
        {
            Button_0.init(_secondDecoy);
            Button_1.init(_firstDecoy);
            Button_2.init(colorCode[leftColor, rightColor]);
        }
    }

    private void ButtonLeft()
    {
        // Presses during the timer's 0.5 s pause after a timeout are dropped, because the timer
        // generates the next quiz itself when that pause ends.
        if (_timerController._delay)
            return;
        if (answerIndex == 0)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    private void ButtonCenter()
    {
        if (_timerController._delay)
            return;
        if (answerIndex == 1)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    private void ButtonRight()
    {
        if (_timerController._delay)
            return;
        if (answerIndex == 2)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    private void SolvingDone()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
        _resultRight.RightResultActive(true,false);
        if (!MainGameManager._trainingState)
        {
            _timerController.init();
        }
        _scoreBoardController.rightScorePlus(1);
        // The count rises before QuizGenerator runs, so the 20th correct answer already widens the
        // next quiz to six base colors.
        _quizCount++;
        QuizGenerator();
    }

    private void SolvingError()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
        _resultRight.RightResultActive(false, false);
        // Training mode costs no heart and leaves the timer alone; a new quiz is generated either
        // way, so a wrong answer cannot be retried.
        if (!MainGameManager._trainingState)
        {
            _heartController.lifeLoss();
            _timerController.init();
        }
        QuizGenerator();
    }
}
