// Stand-in for the Prime31 in-app billing plugin (the store, not rebuilt): it prints the request and answers
// unpaid; nothing here sets the "paid" key.
using System;

public static class IABAndroid
{
	public static void purchaseProduct(string productId)
	{
		Console.WriteLine("store: purchase " + productId + " - not paid");
	}
}
