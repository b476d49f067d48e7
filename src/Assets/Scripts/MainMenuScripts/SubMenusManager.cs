/*
 * Shows one popup menu at a time for the current game state and hides, shows or destroys the
 * gameplay HUD. SwitchMenu destroys the popup it made last, then creates a new one from a
 * Resources prefab chosen by the state, muting sound for some states. The HUD is reached through a
 * UIPanel whose alpha is set to 0 or 1; SetHud supplies it, and DisableHud finds it by the "Hud"
 * tag if SetHud has not run. The object survives scene loads, so these references last across
 * scenes.
 */
using UnityEngine;
using Prime31;

public class SubMenusManager :  SingeltonBase<SubMenusManager>{

	/// <summary>
	/// The popup this manager created last; SwitchMenu destroys it before making the next one.
	/// </summary>
	private GameObject currentPopup;
	/// <summary>
	/// Cached HUD panel. EnableHud reads it without a null check, so SetHud or DisableHud must set
	/// it first.
	/// </summary>
	private UIPanel hudPanel;
	private GameObject steer;
	private GameObject hud;
	private HUDMenuEventListner hudScript;
	public SocialManager socialManager;
	// Use this for initialization
	void Start () {
		// Keeps this manager, with its popup and HUD references, alive when a new scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Swaps the current popup for the prefab mapped to the given state; for example PAUSED mutes
	/// sound, stops the vehicle sound and creates PauseMenu.
	/// </summary>
	public void SwitchMenu(GameManager.GameState currentGameState)
	{
		// Destroying first means this manager keeps at most one popup on screen.
		Destroy (currentPopup);
		switch(currentGameState)
		{
		case GameManager.GameState.LEVELCOMPLETE:
			// Level complete, crash, enjoy, rate-us and pause mute sound through GameManager; the
			// other states leave sound as it is.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelComplete")) as GameObject;
			break;
		case GameManager.GameState.CRASHED:
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelCrashMenuNew")) as GameObject;
			break;
		case GameManager.GameState.NEWVEHICLEUNLOCKED:
			currentPopup = Instantiate (Resources.Load ("MenusNew/SubMenusNew/NewVehicleUnlocked")) as GameObject;
			break;
		case GameManager.GameState.OUTOFCOINS:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/OutOfCoins")) as GameObject;
			break;
		case GameManager.GameState.LEVELOUTOFTIME:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelOutOfTime")) as GameObject;
			break;
		case GameManager.GameState.UNLOCKMODES:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockModes")) as GameObject;
			break;
		case GameManager.GameState.LEVELENJOY:
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelEnjoy")) as GameObject;
			break;
		case GameManager.GameState.RATEUS:
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelRateUs")) as GameObject;
		break;
		case GameManager.GameState.LEVELSETTINGS:
			currentPopup = Instantiate(Resources.Load("MenusNew/LevelSettings")) as GameObject;
		break;
	    case GameManager.GameState.EPISODEUNLOCK:
			currentPopup = Instantiate (Resources.Load ("MenusNew/SubMenusNew/UnlockLevelMenuNew")) as GameObject;
			break;
		case GameManager.GameState.VEHICLEUNLOCK:
			// Vehicle unlock and all five CONFIRM...UPGRADE states load this same confirmation
			// prefab.
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.STORE:
			currentPopup = Instantiate(Resources.Load("MenusNew/StoreMenu")) as GameObject;
			break;
		case GameManager.GameState.UNLOCKALLLEVELS:
			currentPopup =  Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockAllLevelsPopup")) as GameObject;
			break;
		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			// Uses the same prefab as EPISODEUNLOCK.
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockLevelMenuNew")) as GameObject;
			break;
		case GameManager.GameState.PAUSED:
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			// Pausing also stops the vehicle sound on top of muting.
			SingeltonBase<SoundManager>.Instance.StopVehicleSound();
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/PauseMenu")) as GameObject;
			break;
		case GameManager.GameState.CONFIRMENGINEUPGRADE:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.CONFIRMSTEERINGUPGRADE:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.CONFIRMBRAKESUPGRADE:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.CONFIRMCOLORUPGRADE:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.CONFIRMWHEELUPGRADE:
			currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation")) as GameObject;
			break;
		case GameManager.GameState.OUTOFCOINSWHEELUPGRADE:
			currentPopup =  Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelBuyCoin")) as GameObject;
			break;
		case GameManager.GameState.UNLOCKALL:
			currentPopup =  Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockAllPopup")) as GameObject;
			break;
		// Here and in the default case the old popup is destroyed and no new one is created.
		case GameManager.GameState.TWEETDAILOG:
		break;
		case GameManager.GameState.MODEUNLOCKED:
		currentPopup = Instantiate (Resources.Load ("MenusNew/SubMenusNew/ModeUnlocked")) as GameObject;
		break;
		case GameManager.GameState.EPISODELOCKED:
		currentPopup = Instantiate (Resources.Load ("MenusNew/SubMenusNew/EpisodeLocked")) as GameObject;
		break;
		case GameManager.GameState.NEWEPISODEUNLOCKED:
		currentPopup = Instantiate (Resources.Load ("MenusNew/SubMenusNew/NewEpisodeUnlocked")) as GameObject;
		break;
		case GameManager.GameState.LEVELNOTUNLOCKED:
		currentPopup = Instantiate(Resources.Load ("MenusNew/SubMenusNew/LevelNotUnLocked")) as GameObject;
		break;
		
		
		default:
			break;
		}
	}
	public void SetSocialManager(SocialManager scMan)
	{
		
		socialManager = scMan;
		
		
	}
	/// <summary>
	/// Hides the HUD by setting alpha to 0, which keeps the object alive; if no panel is cached
	/// yet, the one on the object tagged "Hud" is found and cached.
	/// </summary>
	public void DisableHud()
	{
		if(hudPanel == null)
		{
			hudPanel = GameObject.FindGameObjectWithTag("Hud").GetComponent<UIPanel>();
		}
		hudPanel.alpha = 0;
	}
	/// <summary>
	/// Caches the HUD object with its panel and its HUDMenuEventListner, so later calls do not need
	/// the tag lookup.
	/// </summary>
	public void SetHud(GameObject hudObject)
	{
		
		hud  = hudObject;
		hudPanel= hud.GetComponent<UIPanel>();
		hudScript= hud.GetComponent<HUDMenuEventListner>();
		
	}
	public void DestroyHud()
	{
		// Unity's null check skips this when no HUD was set or it is already destroyed.
		if(hud)
			Destroy(hud);
	}

	/// <summary>
	/// Shows the HUD again only while GameManager is in GAMEPLAY, so calls made from other states
	/// leave it hidden.
	/// </summary>
	public void EnableHud()
	{
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
		hudPanel.alpha = 1;
		
	}
	/// <summary>
	/// Turns on the backdrop tagged "SubMenuBackground"; nothing happens if no such object exists.
	/// </summary>
	public void EnableBackground()
	{
		GameObject background = GameObject.FindGameObjectWithTag("SubMenuBackground");
		if(background != null)
		{
			background.GetComponent<UITexture>().enabled = true;
			// Keeps x and y and sets z to 0.
			background.transform.position = new Vector3(background.transform.position.x,background.transform.position.y,0);
		}
	}
	
}
