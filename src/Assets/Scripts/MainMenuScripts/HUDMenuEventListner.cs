/*
 * Registers its own object as the HUD with SubMenusManager once started.
 */
using UnityEngine;

public class HUDMenuEventListner : MonoBehaviour
{
	public static bool isBrakePressed;

	void Start()
	{
		SingeltonBase<SubMenusManager>.Instance.SetHud(gameObject);
	}
}
