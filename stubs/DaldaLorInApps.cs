// Stand-in for the game's billing service, which is not rebuilt here: it holds the store's product
// ids, and a purchase request is printed and answered unpaid, so nothing is ever granted.
using System;
using System.Collections.Generic;

public class DaldaLorInApps
{
	public static readonly DaldaLorInApps Instance = new DaldaLorInApps();

	/// <summary>The store's three panels, in their order: no ads, unlock crocs, unlock CnL.</summary>
	public List<string> allSkus = new List<string> { "noads", "unlockcrocs", "unlockcnl" };
}

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Console.WriteLine("purchaseProduct " + sku + ": unpaid");
	}
}
