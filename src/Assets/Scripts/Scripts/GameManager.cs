/*
 * Singleton holding the current game state and passing each change to SubMenusManager.SwitchMenu.
 * Entering CROSSPROMOTION records the state it came from and sets Time.timeScale to 0, and
 * SwitchBackToBeforeCPState replays the recorded state through ChangeState. The SoundState
 * overload ignores its argument and only sets the listener volume to 0.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		GAMEPLAY, LEVELCOMPLETE, CRASHED, NEWVEHICLEUNLOCKED, OUTOFCOINS, LEVELOUTOFTIME, UNLOCKMODES, LEVELENJOY, RATEUS,
		LEVELSETTINGS, EPISODEUNLOCK, VEHICLEUNLOCK, STORE, UNLOCKALLLEVELS, LOCKEDLEVELUNLOCK, PAUSED, CONFIRMENGINEUPGRADE,
		CONFIRMSTEERINGUPGRADE, CONFIRMBRAKESUPGRADE, CONFIRMCOLORUPGRADE, CONFIRMWHEELUPGRADE, OUTOFCOINSWHEELUPGRADE, UNLOCKALL,
		TWEETDAILOG, MODEUNLOCKED, EPISODELOCKED, NEWEPISODEUNLOCKED, LEVELNOTUNLOCKED, CROSSPROMOTION
	}

	public enum SoundState
	{
		MUTESOUND
	}

	public GameplayScript gameplayScript;
	/// <summary>
	/// Starts as GAMEPLAY, the enum's first value.
	/// </summary>
	GameState currentGameState;
	GameState beforeCPState;

	public void ChangeState(GameState state)
	{
		// Entering CROSSPROMOTION twice in a row records CROSSPROMOTION itself as the state to
		// return to.
		if (state == GameState.CROSSPROMOTION)
		{
			beforeCPState = currentGameState;
			Time.timeScale = 0;
		}
		currentGameState = state;
		SingeltonBase<SubMenusManager>.Instance.SwitchMenu(state);
	}

	public void ChangeState(SoundState state)
	{
		AudioListener.volume = 0;
	}

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public void SwitchBackToBeforeCPState()
	{
		ChangeState(beforeCPState);
	}
}
