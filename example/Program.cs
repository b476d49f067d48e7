// The start: lays out the scene, runs frames, plays each job of ../shared/jobs.md once and prints what the game shows.
using System;
using System.Linq;
using UnityEngine;
using State = GameManager.GameState;

public class Program
{
	/// <summary>
	/// Filled by LayOutScene, which must run before Main's jobs or Show read them.
	/// </summary>
	static GameObject player, camera, hud, background;
	static ParkingPointHandler bay;
	static AudioSource vehicleSound;
	static TapdaqListener crossPromotion;

	/// <summary>
	/// Builds the scene that Main and the tests use. The camera follows the player and is tagged
	/// MainCamera so Camera.main finds it, the HUD is tagged Hud, and the bay sits at z 30, so a
	/// player at the origin is 30 away from it.
	/// </summary>
	public static void LayOutScene()
	{
		player = new GameObject("Player");
		camera = Place("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>().target = player.transform;
		hud = Place("HUD", "Hud");
		hud.AddComponent<UIPanel>();
		hud.AddComponent<HUDMenuEventListner>();
		new GameObject("Gameplay").AddComponent<GameplayScript>().player = player;
		bay = new GameObject("ParkingBay").AddComponent<ParkingPointHandler>();
		bay.transform.position = new Vector3(0, 0, 30);
		background = Place("Background", "SubMenuBackground");
		background.transform.position = new Vector3(0, 0, 5);
		// Starts disabled and at z 5 so that job 3 shows whether EnableBackground enables it and
		// moves it.
		background.AddComponent<UITexture>().enabled = false;
		vehicleSound = player.AddComponent<AudioSource>();
		// Playing from the start lets Show reveal when something stops the sound.
		vehicleSound.Play();
		SingeltonBase<SoundManager>.Instance.vehicleSound = vehicleSound;
		crossPromotion = SingeltonBase<TapdaqListener>.Instance;
		crossPromotion.CrosspromotionContainer = new GameObject("CrosspromotionContainer");
		crossPromotion.CrosspromotionContainerOverall = new GameObject("CrosspromotionContainerOverall");
	}

	static void Main()
	{
		LayOutScene();
		// The first frame calls every Start, which registers GameplayScript with GameManager and
		// the HUD with SubMenusManager.
		Run(0.1f);
		GameManager game = SingeltonBase<GameManager>.Instance;
		SubMenusManager menus = SingeltonBase<SubMenusManager>.Instance;

		menus.EnableHud();
		Show("2. HUD enabled in GAMEPLAY");
		menus.DisableHud();
		Show("2. HUD disabled");
		// Ends in GAMEPLAY, so the parking jobs run from the playing state.
		foreach (State state in new[] { State.PAUSED, State.STORE, State.TWEETDAILOG, State.GAMEPLAY })
		{
			game.ChangeState(state);
			menus.EnableHud();
			Show("1. " + state + ", HUD enabled");
		}
		menus.EnableBackground();
		Console.WriteLine("3. background enabled " + background.GetComponent<UITexture>().enabled + ", z " + background.transform.position.z);

		// Restored because the tests expect PAUSED to set the volume to 0.
		AudioListener.volume = 1;
		bay.bodyInPlace = true;
		Run(0.1f);
		Show("5. body in the bay 30 off, camera y " + camera.transform.position.y);
		// At z -300, the player is 330 from the bay at z 30.
		player.transform.position = new Vector3(0, 0, -300);
		Run(0.1f);
		Show("5. player 330 off, body in place " + bay.bodyInPlace + ", camera z " + camera.transform.position.z);
		player.transform.position = new Vector3(0, 0, 0);
		bay.bodyInPlace = bay.leftWingInPlace = bay.rightWingInPlace = true;
		Run(0.1f);
		Show("4. parked");
		// About 2.5 s of frames outlasts GameplayScript's 2 s delay.
		Run(2.5f);
		Show("4. delay over");

		game.ChangeState(State.CROSSPROMOTION);
		Show("6. cross-promotion");
		crossPromotion.ShowCrosspromotionAd(null, AdTypes.Category, AdSizes.LARGE);
		Show("6. no category ad");
		game.ChangeState(State.CROSSPROMOTION);
		crossPromotion.ClickCategoryNotNow();
		crossPromotion.ClickOverAll();
		crossPromotion.HideOverAllCP();
		Show("7. not now, container " + crossPromotion.CrosspromotionContainer.activeSelf + ", overall " + crossPromotion.CrosspromotionContainerOverall.activeSelf);

		menus.DestroyHud();
		Console.WriteLine("2. HUD destroyed " + !hud);
		// Destroys every object not marked to outlive loads, so the comparisons show which
		// singletons survived.
		Engine.LoadScene();
		Console.WriteLine("8. scene loaded, same SubMenusManager " + (SingeltonBase<SubMenusManager>.Instance == menus) + ", same GameManager " + (SingeltonBase<GameManager>.Instance == game));
	}

	public static GameObject Place(string name, string tag)
	{
		GameObject placed = new GameObject(name);
		placed.tag = tag;
		return placed;
	}

	/// <summary>
	/// Frames of 0.05 s until their sum reaches the argument, so 0.1 gives two frames.
	/// </summary>
	static void Run(float seconds)
	{
		for (float time = 0; time < seconds; time += 0.05f)
			Engine.Frame(0.05f);
	}

	/// <summary>
	/// The pop-up is the last active object whose name ends in (Clone), the suffix that Instantiate
	/// gives.
	/// </summary>
	static void Show(string job)
	{
		Console.WriteLine(job + ": " + SingeltonBase<GameManager>.Instance.GetCurrentGameState() + ", pop-up " + (UnityEngine.Object.FindObjectsOfType<GameObject>().LastOrDefault(g => g.name.EndsWith("(Clone)"))?.name ?? "none")
			+ ", volume " + AudioListener.volume + ", vehicle sound " + vehicleSound.isPlaying + ", HUD alpha " + hud.GetComponent<UIPanel>().alpha
			+ ", field of view " + Camera.main.fieldOfView + ", brake " + HUDMenuEventListner.isBrakePressed + ", time scale " + Time.timeScale);
	}
}
