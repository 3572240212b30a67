/*
 * Colors the foreground sprite with one of twelve fixed RGB rows chosen by index.
 */
using UnityEngine;
public class ButtonColorController : MonoBehaviour {
	public UISprite _foreGround;

	/// <summary>
	/// Each row holds red, green and blue in the 0 to 1 range, some written as n/255.
	/// </summary>
	private float[,] rectColor = 
		new float[,] 
	{{1.0f, 1.0f, 0.0f}, // 노랑
		{39.0f/255.0f, 114.0f/255.0f, 178.0f/255.0f}, //파랑
		{1.0f, 0.0f, 0.0f}, //빨간색		
		{1.0f, 0.56862745f, 0.0f}, // 주황
		{113.0f/255.0f, 54.0f/255.0f, 151.0f/255.0f},	// 보라색
			{0.0f, 142/255.0f, 91.0f/255.0f}, //초록 
		{1.0f, 199.0f/255.0f, 0.0f},	// 금색
			{1.0f, 0.38823529f , 0.00392157f}, 
			{0.77647059f , 0.01176471f, 0.49411765f}, 
		{0.26666668f, 0.30588236f, 0.63137256f},		
		{0.01176471f, 0.59215688f, 0.72941178f},
				{0.54117647f, 0.78431373f, 0.09803922f}
	};

	/// <summary>
	/// Valid indices are 0 to 11, and any other index throws; alpha is left at 1.
	/// </summary>
	public void init(int _index) {
	_foreGround.color = new Color (rectColor [_index, 0], rectColor [_index, 1], rectColor [_index, 2]);

	}
}
