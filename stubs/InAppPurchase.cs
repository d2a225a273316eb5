// Stand-in for the billing service. Like a phone's store screen it takes the focus first, then
// answers unpaid. Only a test's own call may set paysNext, to make one purchase pay.
using System;
using UnityEngine;

public class InAppPurchase
{
	public class Product
	{
		public string id;
		public int megaFood;
	}

	public static InAppPurchase instance = new InAppPurchase();

	public Product buy5SuperFoods = new Product { id = "buy5SuperFoods", megaFood = 5 };
	public bool paysNext = false;

	public void StartPurchase(Product product, Action success, Action failure, string source)
	{
		Debug.Log("Billing: " + product.id + " asked from " + source);
		GameFlow.instance.gameObject.SendMessage("OnApplicationPause", true);
		if(paysNext)
		{
			paysNext = false;
			InventoryManager.instance.AddItemCount(InventoryManager.ComsumableType.MegaFood, product.megaFood, InventoryManager.TransactionType.Purchased);
			success();
		}
		else
		{
			Debug.Log("Billing: unpaid");
			failure();
		}
	}
}
