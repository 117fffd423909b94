using UnityEngine;

/// <summary>
/// Attaching this script to an empty game object will turn the camera that has it attached into a viewport camera.
/// The camera's rect will be adjusted based on the location of the target objects.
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

    void Start()
    {
        mCam = GetComponent<Camera>();
        // Falls back to the main camera when none is assigned.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Converts pixels to 0–1 viewport units, with y taken from bottomRight because screen
            // y grows upward. For example, a 1000×500 screen with a=(100,400) and b=(600,100)
            // gives (0.1, 0.2, 0.5, 0.6).
            Rect rect = new Rect(
                a.x / Screen.width,
                b.y / Screen.height,
                (b.x - a.x) / Screen.width,
                (a.y - b.y) / Screen.height);

            // Orthographic size follows the rect's height fraction. For example, fullSize 1 with a
            // height of 0.6 gives 0.6.
            float height = fullSize * rect.height;

            // Only set these two properties if they actually changed, as doing so is expensive (1-2 KB of garbage generated!)
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != height) mCam.orthographicSize = height;
        }
    }
}
