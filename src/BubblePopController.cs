/*
 * Animates 20 bubbles rising through the screen. init gives each bubble a random spot in a band
 * near the bottom, plus a random scale and speed. Update lifts them every frame with a small
 * random sideways drift, and BubbleInit respawns any bubble that passes the edges. _bubble needs
 * all 20 slots assigned, because both loops index 0 to 19.
 */
using UnityEngine;

public class BubblePopController : MonoBehaviour {
    private int _frameCount;

    public GameObject[] _bubble = new GameObject[20];
    private float[] _moveSpeed = new float[20];

	private float _tempspeed;

    private int _tempXposition;
    private int _tempYposition;
    private float _tempScale;

    private float dx, dy;

    void Start()
    {
        init();
    }
     
    void init()
    {
        _frameCount = 0;
        for (int i = 0; i < 20; i++)
        {
            _tempXposition = Utils.getRandomInt(-340, 350);
            _tempYposition = Utils.getRandomInt(-280, -260);
            _tempScale = Utils.getRandomFloat(0.3f, 0.7f);
            _moveSpeed[i] = Utils.getRandomFloat(100, 300);

            _bubble[i].transform.localPosition = new Vector2(_tempXposition, _tempYposition);
            _bubble[i].transform.localScale = new Vector2(_tempScale, _tempScale);
        }
    }
    void BubbleInit(int _index)
    {
        _tempXposition = Utils.getRandomInt(-340, 350);
        _tempYposition = Utils.getRandomInt(-280, -260);
        _tempScale = Utils.getRandomFloat(0.3f, 0.7f);
        _moveSpeed[_index] = Utils.getRandomFloat(100, 300);

        _bubble[_index].transform.localPosition = new Vector2(_tempXposition, _tempYposition);
        _bubble[_index].transform.localScale = new Vector2(_tempScale, _tempScale);
    }

    void Update()
    {
        _frameCount++;
		for (int i = 0; i < 20; i++)
		{
            _tempspeed = _moveSpeed[i] * Time.deltaTime;
            dx = _tempspeed * Utils.getRandomFloat(0, 0.3f);
            dy = _tempspeed * Utils.getRandomFloat(0.5f, 1.0f);
            // Drift is positive except on every 25th frame, when all bubbles step left. With speed
            // 200 and deltaTime 0.016, one step is up to 0.96 sideways and 1.6 to 3.2 upward.
            if (_frameCount % 25 == 0)
            {
                dx *= -1;
            }

            _bubble[i].transform.localPosition += new Vector3(dx, dy, 0);

            if (_bubble[i].transform.localPosition.y >= 350 || _bubble[i].transform.localPosition.x >= 700 || _bubble[i].transform.localPosition.x <= -700)
			{
                BubbleInit(i);
			}
        }
    }
}
