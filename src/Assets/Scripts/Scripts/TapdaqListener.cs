/*
 * Connects the cross-promotion ad UI to the TapdaqManager singleton. Button handlers report
 * "GetItNow" or "Cancel" for the category or overall ad, hide the container, put GameManager back
 * in its state before the ad, and set the time scale to 1. ShowCrosspromotionAd asks the manager
 * to fill an image and shows the matching container only when its loaded flag is set. If a
 * category or large overall ad is not loaded, the game is resumed at once. Each method fetches the
 * manager lazily if it is not cached yet.
 */
using UnityEngine;
using UnityEngine.UI;


public class TapdaqListener :SingeltonBase<TapdaqListener>
{
	

	static TapdaqListener _instance = null;
	private TapdaqManager tapdaqmgr;
	public GameObject CrosspromotionContainer;
	public Image CrossPromotionImage;

	public GameObject CrosspromotionContainerOverall;
	public Image CrossPromotionImageOverall;

	/// <summary>
	/// Loaded flags, cleared in Start and set from outside this class; ShowCrosspromotionAd reads
	/// them to decide whether to show a container.
	/// </summary>
	public bool OverCploadedSmall;
	public bool OverCploadedLarge;
	public bool CategoryCploaded;
	// Use this for initialization
	void Start ()
	{
		OverCploadedSmall = false;
		OverCploadedLarge = false;
		CategoryCploaded = false;
		if (!tapdaqmgr)
		{
			DebugNew.LogError ("TapDaqmgr");
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}
	}

	public void ClickOverAll()
	{
		
		if (!tapdaqmgr)
		{
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}
		tapdaqmgr.CrosspromotionAction ("GetItNow",AdTypes.Overall);
		
	}

	public void ClickCategory()
	{
		if (!tapdaqmgr)
		{
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}

		// UserPrefs.ShowCategory decides whether the click is credited to the category ad or the
		// overall ad.
		if (UserPrefs.ShowCategory)
		{
			tapdaqmgr.CrosspromotionAction ("GetItNow",AdTypes.Category);
		}
		else
		{
			tapdaqmgr.CrosspromotionAction ("GetItNow",AdTypes.Overall);
		}
		// Hiding the popup, restoring the earlier game state and resetting time scale to 1
		// together resume play.
		CrosspromotionContainer.SetActive (false);
		
		SingeltonBase<GameManager>.Instance.SwitchBackToBeforeCPState ();
		Time.timeScale = 1;

	}

	public void ClickCategoryNotNow()
	{
		if (!tapdaqmgr)
		{
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}
		// The cancel is credited to the same ad type as in ClickCategory.
		if (UserPrefs.ShowCategory)
		{
			tapdaqmgr.CrosspromotionAction ("Cancel",AdTypes.Category);
		}
		else
		{
			tapdaqmgr.CrosspromotionAction ("Cancel",AdTypes.Overall);
		}
		CrosspromotionContainer.SetActive (false);
		
		SingeltonBase<GameManager>.Instance.SwitchBackToBeforeCPState ();
		Time.timeScale = 1;
	}

	public void HideOverAllCP()
	{
		
		
		if (!tapdaqmgr)
		{
			DebugNew.LogError ("TapDaqmgr");
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}
		CrosspromotionContainerOverall.SetActive (false);
		
	}

	/// <summary>
	/// Picks the image, size and flag from type and size; a size other than SMALL or LARGE with
	/// Overall does nothing after the manager lookup.
	/// </summary>
	public void ShowCrosspromotionAd (Image TargetImage, AdTypes type, AdSizes size)
	{
		if (!tapdaqmgr)
		{
			DebugNew.LogError ("TapDaqmgr");
			tapdaqmgr = SingeltonBase<TapdaqManager>.Instance;
		}
		
		if (type == AdTypes.Overall && size == AdSizes.SMALL)
		{
			// The small overall request fills the overall image at LARGE size, but
			// OverCploadedSmall decides whether its container is shown; if that flag is not set,
			// the game state is left unchanged.
			tapdaqmgr.ShowCrosspromotionAd (CrossPromotionImageOverall, AdTypes.Overall, AdSizes.LARGE);
			
			if (OverCploadedSmall)
			{
				CrosspromotionContainerOverall.SetActive (true);
			}
		}
		else if (type == AdTypes.Category)
		{
			tapdaqmgr.ShowCrosspromotionAd (CrossPromotionImage, AdTypes.Category, AdSizes.LARGE);
			
			if (CategoryCploaded)
			{
				CrosspromotionContainer.SetActive (true);
			}
			else
			{
				// Without a loaded category ad, nothing is shown and the game resumes straight
				// away.
				SingeltonBase<GameManager>.Instance.SwitchBackToBeforeCPState ();
				Time.timeScale = 1;
			}
		}
		else if (type == AdTypes.Overall && size == AdSizes.LARGE)
		{
			tapdaqmgr.ShowCrosspromotionAd (CrossPromotionImage, AdTypes.Overall, AdSizes.LARGE);
			
			// The large overall ad uses the same container and image as the category ad.
			if (OverCploadedLarge)
			{
				CrosspromotionContainer.SetActive (true);
			}
			else
			{
				SingeltonBase<GameManager>.Instance.SwitchBackToBeforeCPState ();
				Time.timeScale = 1;
			}
		}
	}


	public void HideOverall()
	{
	}

	public void ShowOverall()
	{
	}

	public void ShowCategory()
	{
	}
	public void loadInter()
	{
	}
	public void ShowInter()
	{
	}
	public void loadVideo()
	{
	}
	public void showvideo()
	{
	}
	public void loadrewarded()
	{
	}
	public void showrewarded()
	{
	}



}
