// Stand-in for the game's ad service, which is not rebuilt here: each call prints itself.
using System;

public enum GameState
{
	LEVEL_FAIL
}

public class DaldaLorAdsManager
{
	public static readonly DaldaLorAdsManager Instance = new DaldaLorAdsManager();

	public void ShowAd(GameState state)
	{
		Console.WriteLine("ShowAd " + state);
	}

	public void HideGplus()
	{
		Console.WriteLine("HideGplus");
	}

	public void Share()
	{
		Console.WriteLine("Share");
	}
}
