/*
 * Drives the in-game pause overlay. Start looks up the HUD objects by name, sizes the pause
 * textures to the screen, and hides the pause board. Pressing the pause texture shows the board,
 * hides the controls and freezes time. While Time.timeScale is zero, the Resume, Home and Restart
 * textures respond to clicks, and each one restores time before acting.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	public GUITexture PauseHUD, Resume, Restart,HomePause, PauseBoard,
	 JoyStic, JumpButton;
	GameObject AllHUDObjs;
	
	void Start () 
	{
		// These lookups replace any inspector values for these three fields. If a scene has no
		// object with one of these names, the lookup returns null and the member access throws.
		PauseHUD = GameObject.Find ("PauseHUD").guiTexture;
		JoyStic = GameObject.Find ("Navigation").guiTexture;
		JumpButton = GameObject.Find ("AttackButn").guiTexture;
		AllHUDObjs = GameObject.Find ("HealthBarObjs");
		
		GuiTextureSizer(PauseHUD,70f,70f);
		GuiTextureSizer(Resume,84f,84f);
		GuiTextureSizer(Restart,84f,84f);
		GuiTextureSizer(HomePause,84f,84f);
		GuiTextureSizer(PauseBoard,675.2f,346.4f);
		
		HidePauseScreen();
	}
	void LevelComAd()
	{
		// This shows an ad whenever the game is paused.
		DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);	
		DaldaLorAdsManager.Instance.HideGplus();	
	}
	
	void Update () 
	{
		InputActions();
	}
	
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	
	void InputActions()
	{
		if (Input.GetMouseButtonDown(0))
		{
					// Pausing is refused after the level is completed, and while any object named
					// "TaskClose" exists in the scene.
					if(PauseHUD.GetScreenRect().Contains(Input.mousePosition) 
						&& !GameManager.LevelCompleted
						&& GameObject.Find ("TaskClose") == null)
					{
						ShowPauseScreen();
						HideHUD();
						LevelComAd();
						
						
						// A timeScale of zero is the paused flag that the other three buttons
						// test.
						Time.timeScale = 0.0f;
						
					}
					if(Resume.GetScreenRect().Contains(Input.mousePosition) 
						&& Time.timeScale == 0
						&& GameObject.Find ("TaskClose") == null)
					{	
					DaldaLorAdsManager.Instance.HideGplus();	
						HidePauseScreen();
						ShowHUD();
						Time.timeScale = 1.0f;
					}
					if(HomePause.GetScreenRect().Contains(Input.mousePosition) 
						&& Time.timeScale == 0
						&& GameObject.Find ("TaskClose") == null)
					{
						
						// timeScale persists across scene loads, so it is reset before leaving.
						// Without this the next scene would start frozen.
						Time.timeScale = 1.0f;
						Application.LoadLevel("Menu");
					}
					if(Restart.GetScreenRect().Contains(Input.mousePosition) 
						&& Time.timeScale == 0
						&& GameObject.Find ("TaskClose") == null)
					{
						Time.timeScale = 1.0f;
						HidePauseScreen();
						Application.LoadLevel(Application.loadedLevel);
					}
		
		}
		
	}
	
	void HidePauseScreen()
	{
		Resume.gameObject.SetActive(false);
		Restart.gameObject.SetActive(false);
		HomePause.gameObject.SetActive(false);
		PauseBoard.gameObject.SetActive(false);
	
	}
	
	void ShowPauseScreen()
	{
		Resume.gameObject.SetActive(true);
		Restart.gameObject.SetActive(true);
		HomePause.gameObject.SetActive(true);
		PauseBoard.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The joystick and attack button only have their GUITexture components disabled, while the
	/// health bar group is deactivated entirely.
	/// </summary>
	void HideHUD()
	{
		JoyStic.enabled = false;
		JumpButton.enabled = false;
		AllHUDObjs.gameObject.SetActive(false);
	}
	
	void ShowHUD()
	{
		JoyStic.enabled = true;
		JumpButton.enabled = true;
		AllHUDObjs.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Same screen scaling as the menu, based on a 1280 by 800 reference layout.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,  float textureWidth,  float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}

}
