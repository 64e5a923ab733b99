// Stand-in for Unibill (in-app billing) and for the receipt-check server: nothing is ever paid here unless a
// test sets Unibiller.CompletePurchases; then it completes purchases with receipts it issued, and only those pass the check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
	public string Id, localizedPriceString, receipt;
}

public static class Unibiller
{
	public static bool CompletePurchases;   // test-only switch: the host never sets it
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete, onPurchaseCancelled, onPurchaseFailed;
	internal static HashSet<string> Receipts = new HashSet<string>();
	static PurchasableItem[] items;

	// The store list from unibillInventory.json: [{"id": "...", "price": "$0.99"}, ...], in its order.
	public static PurchasableItem[] AllPurchasableItems
	{
		get
		{
			if (items == null)
				using (JsonDocument d = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "unibillInventory.json"))))
					items = d.RootElement.EnumerateArray().Select(e => new PurchasableItem { Id = e.GetProperty("id").GetString(), localizedPriceString = e.GetProperty("price").GetString() }).ToArray();
			return items;
		}
	}

	public static void Initialise(object config) { onBillerReady?.Invoke(UnibillState.SUCCESS); }

	public static void initiatePurchase(string id)
	{
		PurchasableItem item = AllPurchasableItems.FirstOrDefault(i => i.Id == id);
		Engine.Print("billing: purchase " + id);
		if (!CompletePurchases)
		{
			Engine.Print("billing: not paid");
			onPurchaseFailed?.Invoke(item);
			return;
		}
		item.receipt = Guid.NewGuid().ToString("N");
		Receipts.Add(item.receipt);
		Engine.Print("billing: paid");
		onPurchaseComplete?.Invoke(item);
	}
}

public static class InAppPurchaseChecking
{
	// Each receipt the billing stand-in issued passes once; anything else is refused.
	public static void CheckReceipt(string receipt, Action onSuccess, Action<string> onFail)
	{
		if (receipt != null && Unibiller.Receipts.Remove(receipt)) onSuccess();
		else onFail("error_wrong_hash");
	}
}
