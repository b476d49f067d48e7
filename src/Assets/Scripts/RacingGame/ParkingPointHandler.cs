/*
 * Detects when the player's vehicle sits fully inside a parking spot and finishes the level. Other
 * code sets the three in-place flags; FixedUpdate completes the level once all three are true,
 * switches to a parking camera when any is true, and widens the view with distance until it
 * resets.
 */
using UnityEngine;

public class ParkingPointHandler : MonoBehaviour {
	/// <summary>
	/// Set once and never cleared, so the level-complete call runs only one time.
	/// </summary>
	bool parked;
	bool parkingCam;
	public bool bodyInPlace;
	public bool leftWingInPlace;
	public bool rightWingInPlace;
	
	bool isTopView;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(!parked)
		if(bodyInPlace && leftWingInPlace && rightWingInPlace)
		{
			// Happens once all three parts are in place; brakes are forced on before the delayed
			// level completion starts.
			parked = true;	
			HUDMenuEventListner.isBrakePressed =true;
			SingeltonBase<GameManager>.Instance.gameplayScript.levelCompletewithDelay();
		}
		if(!parkingCam)
		if(bodyInPlace || leftWingInPlace || rightWingInPlace)
		{
			Camera.main.GetComponent<SmoothFollow>().ParkingCam();
			parkingCam = true;
			isTopView = true;

		}
		if(isTopView)
		{
			if(Camera.main.fieldOfView <=120)
			{
				// The field of view follows half the distance from this spot to the player; for
				// example 60 units gives 30.
				float distance = Vector3.Distance(transform.position,SingeltonBase<GameManager>.Instance.gameplayScript.player.transform.position);
				Camera.main.GetComponent<SmoothFollow>().SetFieldOfView(distance/2.0f);	
			}
			else
			{
				// The camera's field of view is past 120, so the flags clear, the view drops to 10
				// and the camera resets, which lets the parking camera trigger again.
				isTopView  = false;
				parkingCam = false;
				bodyInPlace=leftWingInPlace=rightWingInPlace=false;
				Camera.main.GetComponent<SmoothFollow>().SetFieldOfView( 10);
				Camera.main.GetComponent<SmoothFollow>().ResetCam();
			}
		}
	
	}
}
