/*
 * Checks the menu built by Program.Menu and Program.Store: which textures tween to their targets
 * for each view, where the camera ends up, and what the play, more-games, share and buy buttons
 * print. Textures rest at (0.5, 1.5), so on an 800-pixel screen their centre is at y 1200, outside
 * the screen, and a tap there counts as no tap; each test therefore waits for a view to tween in
 * before tapping.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	// Each view's textures with their targets; the scene rests them all at (0.5, 1.5).
	static readonly (string name, float x, float y)[] MainView = { ("Play", 0.465f, 0.25f), ("Title", 0.195f, 0.4f), ("Settings", 0.25f, 0.07f), ("Store", 0.4f, 0.07f), ("MGamesMenu", 0.7f, 0.07f), ("ShareMenu", 0.55f, 0.07f), ("LBoardMenu", 0.05f, 0.88f), ("AchMenu", 0.88f, 0.88f) };
	static readonly (string name, float x, float y)[] SettingsView = { ("HomeSet", 0.05f, 0.8f), ("SoundSet", 0.3f, 0.26f), ("MGamesSet", 0.63f, 0.26f), ("LogoSet", 0.17f, 0.2f), ("SetTitle", 0.3158f, 0.8554f) };
	static readonly (string name, float x, float y)[] StoreView = { ("HomeStore", 0.05f, 0.8f), ("NoAdds", 0.1f, 0.3f), ("UnlockCrocs", 0.4f, 0.3f), ("UnlockCnL", 0.7f, 0.3f), ("Buy1", 0.14f, 0.2f), ("Buy2", 0.436f, 0.2f), ("Buy3", 0.745f, 0.2f), ("StoreTitle", 0.36f, 0.8554f) };

	/// <summary>
	/// A hidden view is checked at the resting spot and a shown view at its targets, each within
	/// the 1e-5 of Vector3 ==.
	/// </summary>
	static void AssertView((string name, float x, float y)[] view, bool shown)
	{
		foreach ((string name, float x, float y) in view)
			AssertAt(name, shown ? x : 0.5f, shown ? y : 1.5f);
	}

	static float CameraGap(string spot)
	{
		return Vector3.Distance(Named("MyCamera").transform.position, Named(spot).transform.position);
	}

	[Fact]
	public void OpensOnTheMainViewSizedForTheScreen()
	{
		Screen.width = 1920;
		// The screen is set before Program.Menu, so the texture sizes expected below are those for
		// 1920 × 1080, checked to 3 decimals.
		Screen.height = 1080;
		Program.Menu();
		// After 0.5 s every main texture must still rest above the screen.
		Run("wait 0.5");
		AssertView(MainView, false);
		Rect settings = Named("Settings").guiTexture.pixelInset;
		Assert.Equal(126f, settings.width, 3);
		Assert.Equal(113.4f, settings.height, 3);
		// 2.1 s more, 2.6 s in all, must see every main texture on its target and the camera
		// within 0.1 of CamPosMain.
		Run("wait 2.1");
		AssertView(MainView, true);
		Assert.True(CameraGap("CamPosMain") < 0.1f);
	}

	[Fact]
	public void SettingsAndBack()
	{
		Program.Menu();
		Run("wait 3", "tap Settings", "wait 4");
		AssertView(MainView, false);
		AssertView(SettingsView, true);
		Assert.True(CameraGap("CamPosSet") < 0.5f);
		Run("tap HomeSet", "wait 4");
		AssertView(SettingsView, false);
		AssertView(MainView, true);
		Assert.True(CameraGap("CamPosMain") < 0.5f);
	}

	[Fact]
	public void StoreFirstStartThenBackAndStoreAgain()
	{
		Program.Store();
		Run("wait 3");
		// InitTween is expected back at empty once the store view has opened.
		Assert.Equal(string.Empty, MenuHandler.InitTween);
		AssertView(StoreView, true);
		AssertView(MainView, false);
		Run("tap HomeStore", "wait 4");
		AssertView(StoreView, false);
		AssertView(MainView, true);
		Run("tap Store", "wait 4");
		AssertView(MainView, false);
		AssertView(StoreView, true);
		Assert.True(CameraGap("CamPosStore") < 0.5f);
	}

	[Fact]
	public void PlayLoadsTheSharkSelection()
	{
		Program.Menu();
		Run("wait 3", "tap Play");
		Assert.Equal(1, PrintedCount("LoadLevel SharkSelection"));
	}

	[Fact]
	public void MoreGamesFromTheMainViewAndFromSettings()
	{
		Program.Menu();
		Run("wait 3", "tap MGamesMenu");
		Assert.Equal(1, PrintedCount("OpenURL market://search?q=pub:Example Publisher"));
		Run("tap Settings", "wait 4", "tap MGamesSet");
		// The first count cleared the output, so this 1 is the settings view's own button.
		Assert.Equal(1, PrintedCount("OpenURL market://search?q=pub:Example Publisher"));
	}

	[Fact]
	public void ShareCallsTheAdService()
	{
		Program.Menu();
		Run("wait 3", "tap ShareMenu");
		Assert.Equal(1, PrintedCount("Share"));
	}

	[Fact]
	public void BuyButtonsRequestTheirProductsUnpaid()
	{
		Program.Store();
		Run("wait 3", "tap Buy1", "tap Buy2", "tap Buy3");
		string printed = Printed();
		string[] skus = DaldaLorInApps.Instance.allSkus.ToArray();
		// The expected output is bt1, then one unpaid request for each button in allSkus order;
		// Replace drops carriage returns, so the check holds with either line ending.
		Assert.Equal($"bt1\npurchaseProduct {skus[0]}: unpaid\npurchaseProduct {skus[1]}: unpaid\npurchaseProduct {skus[2]}: unpaid\n", printed.Replace("\r", ""));
	}
}
