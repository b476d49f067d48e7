/*
 * xUnit tests that rebuild the scene for each test and drive the stub engine frame by frame. They
 * check the expected effects of state changes, HUD and background calls, parking, the camera and
 * cross-promotion answers. Objects marked to outlive loads stay across tests, and static fields
 * such as Time.time are never reset.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

// One class: the tests share the stand-in's one scene, so they run one at a time.
public class GameTests
{
	readonly GameManager game;
	readonly SubMenusManager menus;

	public GameTests()
	{
		// LoadScene clears the scene objects, but the time scale, the volume and the static flags
		// are not scene objects, so they are reset by hand.
		Engine.LoadScene();
		Time.timeScale = AudioListener.volume = 1;
		HUDMenuEventListner.isBrakePressed = UserPrefs.ShowCategory = false;
		Program.LayOutScene();
		// One frame runs each new behaviour's Start, which registers gameplayScript and the HUD.
		Engine.Frame(0.1f);
		game = SingeltonBase<GameManager>.Instance;
		menus = SingeltonBase<SubMenusManager>.Instance;
	}

	[Fact]
	public void StatesSwitchPopupsAndMute()
	{
		game.ChangeState(State.PAUSED);
		GameObject pause = GameObject.Find("PauseMenu(Clone)");
		Assert.True(pause);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(SingeltonBase<SoundManager>.Instance.vehicleSound.isPlaying);

		AudioListener.volume = 1;
		game.ChangeState(State.STORE);
		// A destroyed object converts to false, so switching menus is expected to destroy the
		// previous pop-up.
		Assert.False(pause);
		Assert.True(GameObject.Find("StoreMenu(Clone)"));
		Assert.Equal(1, AudioListener.volume);

		game.ChangeState(State.TWEETDAILOG);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void HudShownOnlyInGameplayHiddenAndDestroyed()
	{
		GameObject hud = GameObject.FindGameObjectWithTag("Hud");
		UIPanel panel = hud.GetComponent<UIPanel>();
		// Zeroed first so the test can see whether EnableHud raises it; only GAMEPLAY is expected
		// to raise it to 1.
		panel.alpha = 0;
		game.ChangeState(State.PAUSED);
		menus.EnableHud();
		Assert.Equal(0, panel.alpha);
		game.ChangeState(State.GAMEPLAY);
		menus.EnableHud();
		Assert.Equal(1, panel.alpha);
		menus.DestroyHud();
		Assert.False(hud);

		// A fresh HUD is placed after the old one is destroyed, so DisableHud has to find it by
		// its Hud tag.
		UIPanel found = Program.Place("HUD", "Hud").AddComponent<UIPanel>();
		menus.DisableHud();
		Assert.Equal(0, found.alpha);
	}

	[Fact]
	public void BackgroundEnabledAndBroughtToZeroWhenThere()
	{
		GameObject background = GameObject.FindGameObjectWithTag("SubMenuBackground");
		// Expected to end at (1, 2, 0), with only z set to zero.
		background.transform.position = new Vector3(1, 2, 5);
		menus.EnableBackground();
		Assert.True(background.GetComponent<UITexture>().enabled);
		Assert.Equal(new Vector3(1, 2, 0), background.transform.position);
		// The second call passes only if a missing background does not throw.
		UnityEngine.Object.Destroy(background);
		menus.EnableBackground();
	}

	[Fact]
	public void ParkingAllPartsBrakesThenCompletesLevelOnceAfterDelay()
	{
		ParkingPointHandler bay = UnityEngine.Object.FindObjectOfType<ParkingPointHandler>();
		bay.bodyInPlace = bay.leftWingInPlace = true;
		Engine.Frame(0.1f);
		Assert.False(HUDMenuEventListner.isBrakePressed);

		bay.rightWingInPlace = true;
		// The invoke queued during this frame at time t comes due at t + 2. The first 1 s frame
		// leaves it pending, and the second frame runs it.
		Engine.Frame(0.1f);
		Assert.True(HUDMenuEventListner.isBrakePressed);
		Engine.Frame(1);
		Assert.Equal(State.GAMEPLAY, game.GetCurrentGameState());
		Engine.Frame(1);
		Assert.Equal(State.LEVELCOMPLETE, game.GetCurrentGameState());
		GameObject popup = GameObject.Find("LevelComplete(Clone)");
		Assert.True(popup);
		Assert.Equal(0, AudioListener.volume);
		// A further 3 s must not change states again or destroy the pop-up.
		Engine.Frame(3);
		Assert.True(popup);
	}

	[Fact]
	public void ParkingCameraFollowsDistanceThenResetsPast120()
	{
		ParkingPointHandler bay = UnityEngine.Object.FindObjectOfType<ParkingPointHandler>();
		Camera camera = Camera.main;
		Vector3 follow = camera.transform.position;
		bay.leftWingInPlace = true;
		Engine.Frame(0.1f);
		// With the player at the origin, the bay is 30 away; the expected view of 15 and, later,
		// 150 at a distance of 300 are both half the distance.
		Assert.Equal(15, camera.fieldOfView);
		Assert.NotEqual(follow, camera.transform.position);

		// Moving to z -270 puts the player 300 from the bay.
		game.gameplayScript.player.transform.position = new Vector3(0, 0, -270);
		Engine.Frame(0.1f);
		Assert.Equal(150, camera.fieldOfView);
		Engine.Frame(0.1f);
		Assert.False(bay.leftWingInPlace);
		Assert.Equal(10, camera.fieldOfView);
		// Back in follow view behind the moved target: (0, 5, -10) becomes (0, 5, -280).
		Assert.Equal(new Vector3(follow.x, follow.y, follow.z - 270), camera.transform.position);
	}

	/// <summary>
	/// Entering LEVELCOMPLETE first makes it the state that cross-promotion records and returns to.
	/// </summary>
	TapdaqListener CrossPromotionFromLevelComplete()
	{
		game.ChangeState(State.LEVELCOMPLETE);
		game.ChangeState(State.CROSSPROMOTION);
		Assert.Equal(0, Time.timeScale);
		return SingeltonBase<TapdaqListener>.Instance;
	}

	void AssertBackToLevelComplete()
	{
		Assert.Equal(State.LEVELCOMPLETE, game.GetCurrentGameState());
		Assert.True(GameObject.Find("LevelComplete(Clone)"));
		// Going back is expected to restore the time scale that CROSSPROMOTION set to 0.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CrossPromotionShowsLoadedAdElseGoesBack()
	{
		TapdaqListener listener = CrossPromotionFromLevelComplete();
		listener.CrosspromotionContainer.SetActive(false);
		// No ad has been marked loaded yet, so both calls are expected to fall back to
		// LEVELCOMPLETE.
		listener.ShowCrosspromotionAd(null, AdTypes.Category, AdSizes.LARGE);
		AssertBackToLevelComplete();

		game.ChangeState(State.CROSSPROMOTION);
		listener.ShowCrosspromotionAd(null, AdTypes.Overall, AdSizes.LARGE);
		AssertBackToLevelComplete();

		game.ChangeState(State.CROSSPROMOTION);
		// Once the category ad counts as loaded, its container is expected to show and the state
		// to stay.
		listener.CategoryCploaded = true;
		listener.ShowCrosspromotionAd(null, AdTypes.Category, AdSizes.LARGE);
		Assert.True(listener.CrosspromotionContainer.activeSelf);
		Assert.Equal(State.CROSSPROMOTION, game.GetCurrentGameState());
	}

	[Fact]
	public void CrossPromotionAnswersReportTheirAdTypeAndGoBack()
	{
		TapdaqListener listener = CrossPromotionFromLevelComplete();
		StringWriter log = new StringWriter();
		// Debug.Log writes to the console in the stub, so this captures TapdaqManager's action and
		// type lines.
		Console.SetOut(log);
		UserPrefs.ShowCategory = true;
		listener.ClickCategory();
		Assert.Contains("GetItNow Category", log.ToString());
		Assert.False(listener.CrosspromotionContainer.activeSelf);
		AssertBackToLevelComplete();

		game.ChangeState(State.CROSSPROMOTION);
		// With the flag false, the "not now" answer is expected to report the Overall type.
		UserPrefs.ShowCategory = false;
		listener.ClickCategoryNotNow();
		Assert.Contains("Cancel Overall", log.ToString());
		AssertBackToLevelComplete();

		// Called without re-entering CROSSPROMOTION, and expected to log its line last.
		listener.ClickOverAll();
		Assert.EndsWith("GetItNow Overall" + Environment.NewLine, log.ToString());
		listener.HideOverAllCP();
		Assert.False(listener.CrosspromotionContainerOverall.activeSelf);
	}

	[Fact]
	public void SingletonIsTheScenesOneOrNewAndMenusOutliveSceneLoads()
	{
		// After the load, SubMenusManager is expected to survive while GameManager is replaced.
		// The destroyed SoundManager makes Instance search again and find the newly placed one.
		Engine.LoadScene();
		Assert.Same(menus, SingeltonBase<SubMenusManager>.Instance);
		Assert.NotSame(game, SingeltonBase<GameManager>.Instance);
		SoundManager placed = new GameObject("Sound").AddComponent<SoundManager>();
		Assert.Same(placed, SingeltonBase<SoundManager>.Instance);
	}
}
