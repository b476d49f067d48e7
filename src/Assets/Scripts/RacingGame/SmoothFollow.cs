/*
 * Each LateUpdate places the camera relative to its target: height above and distance behind on z
 * by default, or distance straight above after ParkingCam until ResetCam. With the defaults and
 * the target at the origin, this gives (0, 5, -10) normally and (0, 10, 0) in parking view.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;
	bool parkingView;

	void LateUpdate()
	{
		if (!target)
			return;
		Vector3 t = target.position;
		transform.position = parkingView ? new Vector3(t.x, t.y + distance, t.z) : new Vector3(t.x, t.y + height, t.z - distance);
	}

	public void ParkingCam()
	{
		parkingView = true;
	}

	public void SetFieldOfView(float value)
	{
		GetComponent<Camera>().fieldOfView = value;
	}

	public void ResetCam()
	{
		parkingView = false;
	}
}
