/*
 * Resizes this camera's viewport to the screen-space box between topLeft and bottomRight as seen
 * by sourceCamera. It then scales the orthographic size to the box's height fraction.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Without an assigned source camera, the main camera is used.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 fromPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 toPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Viewport coordinates run from 0 to 1 starting at the bottom-left, so y comes from
			// bottomRight. For example, on a 1000×500 screen with corners at (100,400) and
			// (300,100), the rect is (0.1, 0.2, 0.2, 0.6).
			Rect rect = new Rect(
				fromPos.x / Screen.width,
				toPos.y / Screen.height,
				(toPos.x - fromPos.x) / Screen.width,
				(fromPos.y - toPos.y) / Screen.height);

			float height = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != height) mCam.orthographicSize = height;
		}
	}
}
