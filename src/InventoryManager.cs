/*
 * Counts consumables in PlayerPrefs under "Consumable" plus the type name, starting at 0;
 * AddItemCount logs the transaction and adds the given count to the stored total, so MegaFood
 * lives under ConsumableMegaFood.
 */
using UnityEngine;

public class InventoryManager
{
	public enum ComsumableType
	{
		MegaFood
	}
	
	public enum TransactionType
	{
		Spent,
		Purchased
	}
	
	public static InventoryManager instance = new InventoryManager();
	
	public static int GetConsumableCount(ComsumableType type)
	{
		return PlayerPrefs.GetInt("Consumable" + type, 0);
	}
	
	public void AddItemCount(ComsumableType type, int count, TransactionType transaction)
	{
		Debug.Log(transaction + ": " + count + " " + type);
		PlayerPrefs.SetInt("Consumable" + type, GetConsumableCount(type) + count);
	}
}
