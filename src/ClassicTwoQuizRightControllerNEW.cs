/*
 * Runs the bar-matching quiz for the right-hand player. QuizGenerator builds a stack of three to
 * five coloured bars, shows it in _sideView, and fills three answer buttons, of which only the one
 * at _answerIndex copies the stack. A press is ignored while the linked timer is in its timeout
 * pause. Otherwise the pressed slot is compared with _answerIndex and SolvingDone or SolvingError
 * runs. Both play a sound, show a result and build the next quiz at once. Only a correct answer
 * raises _quizCount, which sets how many bars appear, and init resets that count and builds the
 * first quiz.
 */
using UnityEngine;

public class ClassicTwoQuizRightControllerNEW : MonoBehaviour
{
    public GameScoreBoardController _scoreBoardController;

    public GameHeartController _heartController;
    public ClassicTwoTimerRightController _timerController;

    public QuizRightResult _resultRight;

    /// <summary>
    /// Number of correct answers since init. SolvingError leaves it unchanged, so mistakes never
    /// raise the bar count.
    /// </summary>
    private int _quizCount = 0;
    private int _quizRandomMax;

    private int _quizIndex = 0;
    /// <summary>
    /// Slot holding the correct copy: 0 is left, 1 is centre and 2 is right. Each of the three
    /// button handlers compares its own slot number with this value.
    /// </summary>
    private int _answerIndex = 0;

    /// <summary>
    /// Row i of the question stack. Only the first barCount entries are active in a round.
    /// </summary>
    public UISprite[] _sideView = new UISprite[5];

    /// <summary>
    /// Answer bars for each button, using the same rows as Problem. All five entries of each array
    /// must be assigned, because QuizGenerator touches all five every round.
    /// </summary>
    public UISprite[] _buttonLeft = new UISprite[5];
    public UISprite[] _buttonCenter = new UISprite[5];
    public UISprite[] _buttonRight = new UISprite[5];

    /// <summary>
    /// Each row is one bar. Column 0 must stay in 1..5 because it is reduced by one to index the
    /// five-entry rectWidth and rectName. Column 1 must stay in 1..11 for the eleven rectColor
    /// rows. LeftAnswer, CenterAnswer and RightAnswer share this layout.
    /// </summary>
    int[,] Problem = new int[5, 2];
    int[,] LeftAnswer = new int[5, 2];
    int[,] CenterAnswer = new int[5, 2];
    int[,] RightAnswer = new int[5, 2];

    /// <summary>
    /// Index 0 is the widest, so a larger column-0 value gives a narrower bar. For example, value 4
    /// reads rectWidth[3] and gives 120.
    /// </summary>
    int[] rectWidth = { 300, 240, 180, 120, 60 };
    string[] rectName = { "calassic2_top_0", "calassic2_top_1", "calassic2_top_2", "calassic2_top_3", "calassic2_top_4" };
    /// <summary>
    /// RGB rows only. The three-argument Color constructor leaves alpha at 1.
    /// </summary>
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

        // The bar count grows with correct answers: _quizCount 0..6 gives 3 bars, 7..12 gives 4,
        // and 13 and up gives 5. For example, after seven correct answers _quizCount is 7 and the
        // next stack has four bars.
        int barCount;

        if (this._quizCount < 7)
        {
            barCount = 3;
        }
        else if (this._quizCount < 13)
        {
            barCount = 4;
        }
        else
        {
            barCount = 5;
        }

        for (int i = 0; i < barCount; i++)
        {
            // The top bar gets a width no wider than the bar below it; with the bar below at width
            // 2, the range is 3..5. This needs i >= 1, which holds because barCount is at least 3.
            if (i + 1 == barCount)
            {
                // When the bar below has a value under 4, the top bar must take a strictly larger
                // value, which makes it narrower. From 4 up, the lower bound equals the bar below,
                // so equal widths become possible.
                if (Problem[i - 1, 0] < 4)
                {
                    Problem[i, 0] = Utils.getRandomInt(Problem[i - 1, 0] + 1, 6);
                }
                else
                {
                    Problem[i, 0] = Utils.getRandomInt(Problem[i - 1, 0], 6);
                }
            }
            else
            {
                // Bars below the top are drawn independently of each other. A lower bar may
                // therefore be narrower than one above it; only the top bar is constrained.
                Problem[i, 0] = Utils.getRandomInt(1, 6);
            }

            Problem[i, 1] = Utils.getRandomInt(1, 12);

        }

        // Rows from barCount to 4 are hidden rather than cleared, so Problem keeps values there
        // from earlier rounds.
        for (int i = 0; i < 5; i++)
        {
            if (i < barCount)
            {
                _sideView[i].gameObject.SetActive(true);
                _sideView[i].width = rectWidth[Problem[i, 0] - 1];
                _sideView[i].color = new Color(rectColor[Problem[i, 1] - 1, 0], rectColor[Problem[i, 1] - 1, 1], rectColor[Problem[i, 1] - 1, 2]);
            }
            else
            {
                _sideView[i].gameObject.SetActive(false);
            }

        }

        // Rerolls all three decoy sets until each of them differs from Problem in colour on every
        // visible row. The loop exits only when all three colorCheck flags are false.
        bool regenerate = true;

        while (regenerate)
        {

            for (int i = 0; i < barCount; i++)
            {
                LeftAnswer[i, 0] = Utils.getRandomInt(1, 6);
                LeftAnswer[i, 1] = Utils.getRandomInt(1, 12);
                CenterAnswer[i, 0] = Utils.getRandomInt(1, 6);
                CenterAnswer[i, 1] = Utils.getRandomInt(1, 12);
                RightAnswer[i, 0] = Utils.getRandomInt(1, 6);
                RightAnswer[i, 1] = Utils.getRandomInt(1, 12);
            }
            // All decoys copy the top bar's column-0 value, so every button shares the question's
            // top-bar sprite.
            LeftAnswer[barCount - 1, 0] = Problem[barCount - 1, 0];
            CenterAnswer[barCount - 1, 0] = Problem[barCount - 1, 0];
            RightAnswer[barCount - 1, 0] = Problem[barCount - 1, 0];


            // A flag turns false when that decoy has no visible row whose colour equals the
            // problem's colour on the same row. One matching row keeps it true and forces another
            // pass. For example, with problem colours 2, 7, 9, a decoy with colours 2, 4, 5
            // matches on row 0 and triggers a reroll.
            bool[] colorCheck = { true, true, true };

            if (barCount == 3)
            {
                if (LeftAnswer[0, 1] != Problem[0, 1] && LeftAnswer[1, 1] != Problem[1, 1] && LeftAnswer[2, 1] != Problem[2, 1])
                {
                    colorCheck[0] = false;
                }
                if (CenterAnswer[0, 1] != Problem[0, 1] && CenterAnswer[1, 1] != Problem[1, 1] && CenterAnswer[2, 1] != Problem[2, 1])
                {
                    colorCheck[1] = false;
                }
                if (RightAnswer[0, 1] != Problem[0, 1] && RightAnswer[1, 1] != Problem[1, 1] && RightAnswer[2, 1] != Problem[2, 1])
                {
                    colorCheck[2] = false;
                }
            }
            else if (barCount == 4)
            {
                if (LeftAnswer[0, 1] != Problem[0, 1] && LeftAnswer[1, 1] != Problem[1, 1] && LeftAnswer[2, 1] != Problem[2, 1] && LeftAnswer[3, 1] != Problem[3, 1])
                {
                    colorCheck[0] = false;
                }
                if (CenterAnswer[0, 1] != Problem[0, 1] && CenterAnswer[1, 1] != Problem[1, 1] && CenterAnswer[2, 1] != Problem[2, 1] && CenterAnswer[3, 1] != Problem[3, 1])
                {
                    colorCheck[1] = false;
                }
                if (RightAnswer[0, 1] != Problem[0, 1] && RightAnswer[1, 1] != Problem[1, 1] && RightAnswer[2, 1] != Problem[2, 1] && RightAnswer[3, 1] != Problem[3, 1])
                {
                    colorCheck[2] = false;
                }
            }
            else if (barCount == 5)
            {
                if (LeftAnswer[0, 1] != Problem[0, 1] && LeftAnswer[1, 1] != Problem[1, 1] && LeftAnswer[2, 1] != Problem[2, 1] && LeftAnswer[3, 1] != Problem[3, 1] && LeftAnswer[4, 1] != Problem[4, 1])
                {
                    colorCheck[0] = false;
                }
                if (CenterAnswer[0, 1] != Problem[0, 1] && CenterAnswer[1, 1] != Problem[1, 1] && CenterAnswer[2, 1] != Problem[2, 1] && CenterAnswer[3, 1] != Problem[3, 1] && CenterAnswer[4, 1] != Problem[4, 1])
                {
                    colorCheck[1] = false;
                }
                if (RightAnswer[0, 1] != Problem[0, 1] && RightAnswer[1, 1] != Problem[1, 1] && RightAnswer[2, 1] != Problem[2, 1] && RightAnswer[3, 1] != Problem[3, 1] && RightAnswer[4, 1] != Problem[4, 1])
                {
                    colorCheck[2] = false;
                }
            }


            // This logs once per pass, so a run of rerolls writes several lines.
            Debug.Log("colorCheck[0] = " + colorCheck[0] + "  colorCheck[1] = " + colorCheck[1] + "  colorCheck[2] = " + colorCheck[2]);
            if (!colorCheck[0] && !colorCheck[1] && !colorCheck[2]) regenerate = false;

        }

        // Picks the answer slot 0..2 (left, centre, right) after the loop, overwriting one decoy
        // with the full problem, including rows beyond barCount.
        _answerIndex = Utils.getRandomInt(0, 3);

        // The loop above left every decoy colour-distinct on each visible row. The two decoys not
        // overwritten here therefore cannot equal the problem, and only the button at _answerIndex
        // matches it.
        if (_answerIndex == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                LeftAnswer[i, 0] = Problem[i, 0];
                LeftAnswer[i, 1] = Problem[i, 1];
            }
        }
        else if (_answerIndex == 1)
        {
            for (int i = 0; i < 5; i++)
            {
                CenterAnswer[i, 0] = Problem[i, 0];
                CenterAnswer[i, 1] = Problem[i, 1];
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                RightAnswer[i, 0] = Problem[i, 0];
                RightAnswer[i, 1] = Problem[i, 1];
            }
        }

        // Buttons show column 0 as a rectName sprite instead of setting a width as _sideView does.
        // Each active button row takes its colour from rectColor, like the stack.
        for (int i = 0; i < 5; i++)
        {
            if (i < barCount)
            {
                _buttonLeft[i].gameObject.SetActive(true);
                _buttonLeft[i].spriteName = rectName[LeftAnswer[i, 0] - 1];
                _buttonLeft[i].color = new Color(rectColor[LeftAnswer[i, 1] - 1, 0], rectColor[LeftAnswer[i, 1] - 1, 1], rectColor[LeftAnswer[i, 1] - 1, 2]);

                _buttonCenter[i].gameObject.SetActive(true);
                _buttonCenter[i].spriteName = rectName[CenterAnswer[i, 0] - 1];
                _buttonCenter[i].color = new Color(rectColor[CenterAnswer[i, 1] - 1, 0], rectColor[CenterAnswer[i, 1] - 1, 1], rectColor[CenterAnswer[i, 1] - 1, 2]);

                _buttonRight[i].gameObject.SetActive(true);
                _buttonRight[i].spriteName = rectName[RightAnswer[i, 0] - 1];
                _buttonRight[i].color = new Color(rectColor[RightAnswer[i, 1] - 1, 0], rectColor[RightAnswer[i, 1] - 1, 1], rectColor[RightAnswer[i, 1] - 1, 2]);
            }
            else
            {
                _buttonLeft[i].gameObject.SetActive(false);
                _buttonCenter[i].gameObject.SetActive(false);
                _buttonRight[i].gameObject.SetActive(false);
            }
        }
    }

    public void Button_Left()
    {
        // Presses during the timer's half-second timeout pause are dropped, so a late tap can
        // neither score nor cost a life.
        if (_timerController._delay) return;

        if (_answerIndex == 0)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    public void Button_Center()
    {
        if (_timerController._delay) return;

        if (_answerIndex == 1)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    public void Button_Right()
    {
        if (_timerController._delay) return;

        if (_answerIndex == 2)
        {
            SolvingDone();
        }
        else
        {
            SolvingError();
        }
    }

    /// <summary>
    /// The score is added even in training, but the timer is reset only outside training.
    /// </summary>
    private void SolvingDone()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
        _resultRight.RightResultActive(true, false);
        if (!MainGameManager._trainingState) _timerController.init();
        _scoreBoardController.rightScorePlus(1);

        // The count is raised before QuizGenerator runs, so a new bar count takes effect on the
        // very next quiz.
        _quizCount++;
        QuizGenerator();
    }

    /// <summary>
    /// In training a wrong answer costs no life and leaves the timer running. In every mode a fresh
    /// quiz replaces the missed one without raising _quizCount.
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
