/*
 * Keeps a duplicate-free list of treasure ids, which only WriteToStorage saves to PlayerPrefs, as
 * one comma-joined string.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gallery
{
	private List<string> treasures = new List<string>();
	
	public Gallery()
	{
		string saved = PlayerPrefs.GetString("GalleryTreasures");
		// Splitting an empty string would add one empty id, so when nothing is saved there are no
		// treasures.
		if(saved.Length > 0)
		{
			treasures.AddRange(saved.Split(','));
		}
	}
	
	public void AddTreasure(string id)
	{
		if(!treasures.Contains(id))
		{
			treasures.Add(id);
		}
	}
	
	public int GetTreasureCount()
	{
		return treasures.Count;
	}
	
	public void WriteToStorage()
	{
		PlayerPrefs.SetString("GalleryTreasures", string.Join(",", treasures));
	}
}
