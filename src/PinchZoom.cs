using UnityEngine;

public class PinchZoom : MonoBehaviour
{
	public Camera _camera;

    /// <summary>
    /// Degrees of field of view changed per pixel of pinch change.
    /// </summary>
    public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.

	// Use this for initialization
	void Start ()
	{
	
	}
	void Update()
	{
        if(Editortarget.ispaused == true)
        {
            return;
        }
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // If the camera is orthographic...
            if (_camera.orthographic)
            {
                // ... change the orthographic size based on the change in distance between the touches.
                _camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                // Make sure the orthographic size never drops below zero.
                _camera.orthographicSize = Mathf.Max(_camera.orthographicSize, 0.1f);
            }
            else
            {
                // Otherwise change the field of view based on the change in distance between the touches.
                _camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Clamp the field of view to make sure it's between 45 and 90.
				_camera.fieldOfView = Mathf.Clamp(_camera.fieldOfView, 45.0f, 90.0f);
            }
        }
    }
	/// <summary>
	/// Snaps the field of view into 50..70 and reports whether it had to.
	/// </summary>
	bool IsSizeLimitsCrossed()
	{
		if (_camera.fieldOfView < 50)
		{
			_camera.fieldOfView = 50;
			return true;
		}
		if (_camera.fieldOfView > 70)
		{	
			_camera.fieldOfView = 70;
			return true;
		}
		return false;
	}
}
