/*
 * Singleton holding the vehicle's audio source; stopping skips a missing or destroyed source.
 */
using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioSource vehicleSound;

	public void StopVehicleSound()
	{
		if (vehicleSound)
			vehicleSound.Stop();
	}
}
