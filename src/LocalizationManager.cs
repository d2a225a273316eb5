/*
 * Loads key=value lines from the Localization resource at Awake; GetString returns a missing key
 * as it is.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : MonoBehaviour
{
	public static LocalizationManager Instance = null;
	
	private Dictionary<string, string> strings = new Dictionary<string, string>();
	
	private void Awake()
	{
		Instance = this;
		TextAsset table = Resources.Load("Localization") as TextAsset;
		foreach(string line in table.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			// Skips lines with no '=' or starting with one; "A = B = C" maps A to "B = C", and a
			// repeated key keeps its last value.
			if(split > 0)
			{
				strings[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
			}
		}
	}
	
	public string GetString(string key)
	{
		string text;
		return strings.TryGetValue(key, out text) ? text : key;
	}
}
