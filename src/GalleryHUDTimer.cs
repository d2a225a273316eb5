/*
 * Hides its object once Time.time reaches the deadline that SetTime sets; MaxValue means no
 * deadline is pending.
 */
using UnityEngine;

public class GalleryHUDTimer : MonoBehaviour
{
	private float hideTime = float.MaxValue;
	
	public void SetTime(float seconds)
	{
		hideTime = Time.time + seconds;
	}
	
	private void Update()
	{
		if(Time.time >= hideTime)
		{
			hideTime = float.MaxValue;
			gameObject.SetActive(false);
		}
	}
}
