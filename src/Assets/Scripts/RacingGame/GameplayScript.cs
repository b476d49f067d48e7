/*
 * Registers itself with GameManager on Start, then switches to LEVELCOMPLETE two seconds of scaled
 * game time after levelCompletewithDelay is called, so a time scale of 0 holds it back.
 */
using UnityEngine;

public class GameplayScript : MonoBehaviour
{
	public GameObject player;

	void Start()
	{
		SingeltonBase<GameManager>.Instance.gameplayScript = this;
	}

	public void levelCompletewithDelay()
	{
		Invoke("LevelComplete", 2);
	}

	void LevelComplete()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
	}
}
