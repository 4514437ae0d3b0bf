/*
 * Runs the main menu scene, which has three panels (main, settings and store) built from
 * GUITexture buttons. Start records where each texture was placed in the scene, scales each
 * texture to the screen, and then slides in either the main or the store panel. Each frame, mouse
 * clicks are tested against the texture rectangles. A click can start a scene, open an external
 * page, start a purchase, or swap panels. When panels swap, the old panel tweens back to its
 * recorded positions, and the new one tweens in after a one second Invoke delay. MenuShowing
 * records the current panel, and Update eases the camera toward the marker for that panel.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour
{
	// Create Variables
	Vector2 PlayPos = new Vector2(0.465f, 0.25f);
	Vector2 PlayPrePos;
	
	Vector2 TitlePos = new Vector2(0.195f, 0.4f);
	Vector2 TitlePrePos;
	
	Vector2 SettingsPos = new Vector2(0.25f, 0.07f);
	Vector2 SettingsPrePos;
	
	Vector2 StorePos = new Vector2(0.4f, 0.07f);
	Vector2 StorePrePos;
	
	Vector2 MGamesMenuPos = new Vector2(0.7f, 0.07f);
	Vector2 MGamesMenuPrePos;
	
	Vector2 ShareMenuPos = new Vector2(0.55f, 0.07f);
	Vector2 ShareMenuPrePos;
	
	Vector2 LBoardMenuPos = new Vector2(0.05f, 0.88f);
	Vector2 LBoardMenuPrePos;
	
	Vector2 AchMenuPos = new Vector2(0.88f, 0.88f);
	Vector2 AchMenuPrePos;
	
	
	Vector2 HomeSetPos = new Vector2(0.05f, 0.8f);
	Vector2 HomeSetPrePos;
	
	Vector2 SoundSetPos = new Vector2(0.3f, 0.26f);
	Vector2 SoundSetPrePos;
	
	Vector2 MGamesSetPos = new Vector2(0.63f, 0.26f);
	Vector2 MGamesSetPrePos;
	
	Vector2 LogoSetPos = new Vector2(0.17f, 0.2f);
	Vector2 LogoSetPrePos;
	
	Vector2 SetTitlePos = new Vector2(0.3158f, 0.8554f);
	Vector2 SetTitlePrePos;
	
	
	Vector2 HomeStorePos = new Vector2(0.05f, 0.8f);
	Vector2 HomeStorePrePos;
	
	Vector2 NoAddsPos = new Vector2(0.1f, 0.3f);
	Vector2 NoAddsPrePos;
	
	Vector2 UnlockCrocsPos = new Vector2(0.4f, 0.3f);
	Vector2 UnlockCrocsPrePos;
	
	Vector2 UnlockCnLPos = new Vector2(0.7f, 0.3f);
	Vector2 UnlockCnLPrePos;
	
	Vector2 Buy1Pos = new Vector2(0.14f, 0.2f);
	Vector2 Buy1PrePos;
	
	Vector2 Buy2Pos = new Vector2(0.436f, 0.2f);
	Vector2 Buy2PrePos;
	
	Vector2 Buy3Pos = new Vector2(0.745f, 0.2f);
	Vector2 Buy3PrePos;
	
	Vector2 StoreTitlePos = new Vector2(0.36f, 0.8554f);
	Vector2 StoreTitlePrePos;
	

	/// <summary>
	/// Holds "Main", "Settings" or "Store". Update compares it against these exact strings to pick
	/// a camera target, so any other value leaves the camera where it is.
	/// </summary>
	string MenuShowing = string.Empty;
	
	public GUITexture Title, Play, Settings, Store, MGamesMenu, ShareMenu, LBoardMenu,AchMenu;
	public GUITexture HomeSet, SoundSet,MGamesSet,LogoSet,SetTitle, HomeStore,NoAdds,UnlockCrocs,UnlockCnL,Buy1,Buy2,Buy3,StoreTitle;
	

	/// <summary>
	/// This is the reference layout size that the pixel sizes passed to GuiTextureSizer were
	/// measured against.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;	

	
	public GameObject MyCamera;
	public Transform CamPosSet;
	public Transform CamPosStore;
	public Transform CamPosMain;
	
		
	/// <summary>
	/// Every PrePos must be read here before any tween runs, because the DeTween methods rely on
	/// these recorded scene positions to hide a panel. Every public texture field must be assigned
	/// in the inspector.
	/// </summary>
	void Start ()
	{
		
		MenuShowing = "Main";
		
		TitlePrePos = 		Title.transform.position;
		PlayPrePos = 		Play.transform.position;
		SettingsPrePos = 	Settings.transform.position;
		StorePrePos = 		Store.transform.position;
		MGamesMenuPrePos = 	MGamesMenu.transform.position;
		ShareMenuPrePos = 	ShareMenu.transform.position;
		LBoardMenuPrePos = 	LBoardMenu.transform.position;
		AchMenuPrePos = 	AchMenu.transform.position;
		
		HomeSetPrePos = 	HomeSet.transform.position;
		SoundSetPrePos = 	SoundSet.transform.position;
		MGamesSetPrePos = 	MGamesSet.transform.position;
		LogoSetPrePos = 	LogoSet.transform.position;
		SetTitlePrePos =	SetTitle.transform.position;
		
		HomeStorePrePos = 	HomeStore.transform.position;
		NoAddsPrePos = 		NoAdds.transform.position;
		UnlockCnLPrePos = 	UnlockCnL.transform.position;
		UnlockCrocsPrePos = UnlockCrocs.transform.position;
		Buy1PrePos = 		Buy1.transform.position;
		Buy2PrePos = 		Buy2.transform.position;
		Buy3PrePos = 		Buy3.transform.position;
		StoreTitlePrePos = 	StoreTitle.transform.position;
		
		
		// Each call gives a width and height in reference pixels. GuiTextureSizer rescales them to
		// the current screen on each axis separately.
		GuiTextureSizer(Play,		124f,	124f);
		GuiTextureSizer(Title,		867f,	486f);
		GuiTextureSizer(Settings,	84f,	84f);
		GuiTextureSizer(Store,		84f,	84f);
		GuiTextureSizer(MGamesMenu,	84f,	84f);
		GuiTextureSizer(ShareMenu,	84f,	84f);
		GuiTextureSizer(LBoardMenu,	60f,	60f);
		GuiTextureSizer(AchMenu,	60f,	60f);
		
		GuiTextureSizer(HomeStore,	84f,	84f);
		GuiTextureSizer(NoAdds,		233f,	338f);
		GuiTextureSizer(UnlockCnL,	233f,	338f);
		GuiTextureSizer(UnlockCrocs,233f,	338f);
		
		GuiTextureSizer(Buy1,		128.1f,	57.4f);
		GuiTextureSizer(Buy2,		128.1f,	57.4f);
		GuiTextureSizer(Buy3,		128.1f,	57.4f);
		
		GuiTextureSizer(StoreTitle,	371f,	95f);
		
		
		GuiTextureSizer(HomeSet,	84f,	84f);
		GuiTextureSizer(LogoSet,	842f,	433f);		
		GuiTextureSizer(SoundSet,	84f,	83f);
		GuiTextureSizer(MGamesSet,	84f,	83f);
		GuiTextureSizer(SetTitle,	433f,	91f);
		
		
		// InitTween is static, so another scene can set it to "Store" before loading this one. The
		// menu then opens straight on the store panel. It is cleared so that the next load falls
		// back to the main panel.
		if(InitTween == "Store")
		{	
			
			MenuShowing = "Store";
			// The half second delay means the panel starts sliding in after the scene has been
			// showing for a moment.
			Invoke("TweenStore", 0.5f);
			InitTween = string.Empty; 
		}
		else
		{
			
			MenuShowing = "Main";
			Invoke("TweenMainMenu", 0.5f);
			
		}


		
	}

	/// <summary>
	/// Hit tests run first, so a click that changes MenuShowing also changes the camera target in
	/// the same frame.
	/// </summary>
	void Update ()
	{
		InputActions();	
		
		if(MenuShowing == "Settings")
		{
			// Lerping from the current position by deltaTime gives an easing that slows down as it
			// nears the target. At 60 fps each frame covers about one sixtieth of the remaining
			// distance, and the camera keeps moving for as long as this panel is shown.
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosSet.position,Time.deltaTime*1f);
		}
		
		if(MenuShowing == "Store")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosStore.position,Time.deltaTime*1f);
		}
		
		if(MenuShowing == "Main")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosMain.position,Time.deltaTime*1f);
		}
		
		
	}
	
	
	/// <summary>
	/// Static, so the count survives scene loads. It goes up each time the main panel tweens in,
	/// including on every return from settings or store.
	/// </summary>
	public static int showedtimes = 0;
	
	/// <summary>
	/// Each button is checked in its own if rather than an else-if chain. A press tests every
	/// rectangle against the mouse position, including textures on panels that are currently moved
	/// away.
	/// </summary>
	void InputActions()
	{
		if (Input.GetMouseButtonDown(0))
		{


			// Loading a new scene stops this menu, so no panel tween is needed.
			if(Play.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkSelection");
			}
			if(Settings.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Settings";
				
				DeTweenMainMenu();
				// The one second delay lets the main panel start moving back before the settings
				// panel slides in.
				Invoke("TweenSettings", 1f);
				
			}
			if(HomeSet.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Main";
				
				DeTweenSettings();
				Invoke("TweenMainMenu", 1f);
			}
			if(Store.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Store";
				
				DeTweenMainMenu();
				Invoke("TweenStore", 1f);
			}
			if(HomeStore.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Main";
				
				DeTweenStore();
				Invoke("TweenMainMenu", 1f);
			}
			if(LBoardMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {

            }
			if(AchMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {

            }
			if(MGamesMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                Debug.Log("MG");
                // The same external store page is opened from the main panel button and from the
                // settings panel button.
                Application.OpenURL("market://search?q=pub:Example Publisher");
            }
			if(MGamesSet.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                Debug.Log("MG");
                Application.OpenURL("market://search?q=pub:Example Publisher");
            }
			if(ShareMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                DaldaLorAdsManager.Instance.Share();
            }
			
			
			/*					START IN APP					*/
			
			if(Buy1.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
			{
				Debug.Log("bt1");
				// The indexes 0, 1 and 2 match the three Buy buttons in order. allSkus must hold
				// at least three entries, or a click throws an index error.
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);

			}
			if(Buy2.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
			{
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[1]);
			}
			if(Buy3.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
			{
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[2]);
			}
		
			/*					END IN APP					*/
		}
		
	}
	
	/// <summary>
	/// Every main panel texture moves over 1.9 seconds after a 0.1 second delay. A spring ease can
	/// overshoot before it settles. MenuAds is scheduled for the moment the movement time ends.
	/// </summary>
	void TweenMainMenu ()
	{
		showedtimes++;
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPos.x, "y", PlayPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPos.x, "y", SettingsPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePos.x, "y", StorePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPos.x, "y", MGamesMenuPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuPos.x, "y", ShareMenuPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPos.x, "y", LBoardMenuPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPos.x, "y", AchMenuPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePos.x, "y", TitlePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		Invoke("MenuAds", 1.9f);
	}
	
	void MenuAds ()
	{
	}

	/// <summary>
	/// Returns each main panel texture to the position recorded in Start, using the same timing and
	/// easing that were used to bring it in.
	/// </summary>
	void DeTweenMainMenu ()
	{	
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPrePos.x, "y", PlayPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPrePos.x, "y", SettingsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePrePos.x, "y", StorePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPrePos.x, "y", MGamesMenuPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuPrePos.x, "y", ShareMenuPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPrePos.x, "y", LBoardMenuPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPrePos.x, "y", AchMenuPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePrePos.x, "y", TitlePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	/// <summary>
	/// Moves the settings textures to their shown positions. DeTweenSettings below reverses this
	/// using the recorded positions.
	/// </summary>
	void TweenSettings ()
	{
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPos.x, "y", HomeSetPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPos.x, "y", MGamesSetPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPos.x, "y", SoundSetPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPos.x, "y", LogoSetPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(SetTitle.gameObject, iTween.Hash("x", SetTitlePos.x, "y", SetTitlePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	void DeTweenSettings ()
	{
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPrePos.x, "y", HomeSetPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPrePos.x, "y", MGamesSetPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPrePos.x, "y", SoundSetPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPrePos.x, "y", LogoSetPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(SetTitle.gameObject, iTween.Hash("x", SetTitlePrePos.x, "y", SetTitlePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	/// <summary>
	/// Moves the store textures, including the three buy buttons, to their shown positions.
	/// DeTweenStore below reverses this.
	/// </summary>
	void TweenStore ()
	{
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePos.x, "y", HomeStorePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPos.x, "y", NoAddsPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPos.x, "y", UnlockCnLPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPos.x, "y", UnlockCrocsPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1Pos.x, "y", Buy1Pos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2Pos.x, "y", Buy2Pos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3Pos.x, "y", Buy3Pos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePos.x, "y", StoreTitlePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	void DeTweenStore ()
	{
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePrePos.x, "y", HomeStorePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPrePos.x, "y", NoAddsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPrePos.x, "y", UnlockCnLPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPrePos.x, "y", UnlockCrocsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1PrePos.x, "y", Buy1PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2PrePos.x, "y", Buy2PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3PrePos.x, "y", Buy3PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePrePos.x, "y", StoreTitlePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	/// <summary>
	/// The inset starts at 0,0, so the texture's corner sits on its transform position. Size is
	/// screen size times the reference ratio. Example: 124 reference pixels on a 1920 by 1080
	/// screen gives 1920 × 124 / 1280 = 186 pixels wide and 1080 × 124 / 800 = 167.4 pixels high.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,  float textureWidth,  float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
	
	public static string InitTween = string.Empty;

}
