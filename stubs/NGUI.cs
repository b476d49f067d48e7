// Stand-in for NGUI, the UI plug-in, which is not here: only the members that the game's scripts call.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UITexture : MonoBehaviour
{
}
