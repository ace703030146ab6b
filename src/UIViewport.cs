using UnityEngine;

/// <summary>
/// Viewport camera helper script -- attach to a camera, then specify the top left and bottom right transforms.
/// The camera's viewport rectangle will be adjusted in order to fit all of the specified transforms.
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

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Calculate the rectangle in screen coordinates and update the camera's viewport.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 t = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// The rectangle is in viewport units (0 to 1). Screen y grows upward, so the bottom
			// edge comes from bottomRight. On 800x600 with t=(200,450) and b=(600,150), it is
			// (0.25, 0.25, 0.5, 0.5).
			Rect r = new Rect(t.x / Screen.width, b.y / Screen.height,
				(b.x - t.x) / Screen.width, (t.y - b.y) / Screen.height);

			// Orthographic size scales with viewport height, so content keeps its scale; fullSize
			// applies at full screen height.
			float s = fullSize * r.height;

			// Assigned only when changed.
			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != s) mCam.orthographicSize = s;
		}
	}
}
