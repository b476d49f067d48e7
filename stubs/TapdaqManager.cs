// Stand-in for the Tapdaq ad service, not rebuilt: it has no ad to fill, so it never sets TapdaqListener's loaded flags.
using UnityEngine;
using UnityEngine.UI;

public class TapdaqManager : MonoBehaviour
{
	public void ShowCrosspromotionAd(Image targetImage, AdTypes type, AdSizes size)
	{
	}

	public void CrosspromotionAction(string action, AdTypes type)
	{
		Debug.Log(action + " " + type);
	}
}
