using UnityEngine;

/// <summary>
/// Sets the camera's rectangle to the screen area between two transforms, as seen by the source camera,
/// and scales the orthographic size to match.
/// </summary>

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
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Runs in LateUpdate so the rect uses the transforms' positions after this frame's Update
	/// calls.
	/// </summary>
	void LateUpdate ()
	{
		// Automatically set the viewable area
		if (topLeft != null && bottomRight != null)
		{
			// Calculate the rectangle in screen coordinates
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			// Screen y grows upward, so the bottom-right point gives the bottom edge. Example: tl
			// (100,400), br (300,200) on 800x600 gives x 0.125, y 0.333, size 0.25 x 0.333.
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Calculate the normalized camera rectangle
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				
			// Update the size
			float size = fullSize * rect.height;

			// Update the viewport rectangle
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
