/*
 * Answer button that stores its index, takes its sprite name from _resoningGameManager for that
 * index, and reports each press to AnswerCheck with the same index.
 */
using UnityEngine;

public class ResoningButtonManager : MonoBehaviour
{
    public ResoningGameManager _resoningGameManager;
    public UISprite _buttonImg;
    private int _buttonIndex;
    private int _imgIdex;
    public void ButtonCreated(int buttonIndex)
    {
        _buttonIndex = buttonIndex;
    }

    public void ButtonInit()
    {
        _buttonImg.spriteName = _resoningGameManager._spriteName(_buttonIndex);
    }


    public void Button_Press()
    {
        _resoningGameManager.AnswerCheck(_buttonIndex);
    }
}
