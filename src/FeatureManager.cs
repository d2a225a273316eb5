/*
 * Gives per-feature settings looked up from a serialized list, and decides whether a feature is
 * usable given tutorial progress. The indexer always returns one entry per feature: it creates
 * missing entries and prunes duplicates, so even read paths can change the list. IsAllowed and
 * IsFeatureLessonComplete read entries through that indexer and consult the TutorialManager found
 * on this object in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

using HardCore.Unity;
using Squid.Gameplay;

[AddComponentMenu("Gameplay/Feature Manager")]
public class FeatureManager : MonoBehaviour
{
    public FeatureData this[Feature feature]
	{
		get
		{
			// Find returns the first match; if none exists a new entry is appended. Otherwise
			// every later entry for the same feature is logged and removed until FindLast lands on
			// the first one again or finds nothing.
			FeatureData fd = featureData.Find(data => data.Feature == feature);
			if(fd == null)
			{
				fd = new FeatureData(feature);
				featureData.Add(fd);
			}
			else
			{
				FeatureData last = null;
				while((last = featureData.FindLast(data => data.Feature == feature)) != fd && last != null)
				{
					HardCore.Debug.Error(()=>"Extra FeatureData '" + last + "' found in FeatureManager: Removing!");
					featureData.Remove(last);
				}
			}
			return fd;			
		}
	}
	
	public bool IsAllowed(Feature feature)
	{
		// With tutorials disabled or no tutorial manager, every feature is allowed. Both
		// tutorial-gated values share the lesson check, and any unlisted value stays true.
		bool retVal = true;
		
		if(MetaGame.EnabledTutorials && tutorialManager != null)
		{
			switch(this[feature].Allowed)
			{
		  	    case FeatureAllowed.AfterTutorialAlwaysEditor:
				    retVal = IsFeatureLessonComplete(feature);
				    break;	
			  
			  	case FeatureAllowed.AfterTutorial:
				    retVal = IsFeatureLessonComplete(feature);
				    break;
			
			   	case FeatureAllowed.Always:
				    retVal = true;
				    break;
			}
        }

		
		return retVal;
	}
	
	public bool IsFeatureLessonComplete(Feature feature)
	{
		// True when the feature has no lesson set, when no tutorial manager exists, or when the
		// manager reports that lesson as done.
		return 
			!this[feature].Lesson.Value.HasValue 
		     || tutorialManager == null 
		     || tutorialManager[this[feature].Lesson.Value.Value];
	}
	
	
	private TutorialManager tutorialManager;
	
	[HideInInspector]
	[SerializeField]
	private List<FeatureData> featureData = new List<FeatureData>();
	
	private void Reset()
	{
		featureData.Clear();
	}
	
	private void Awake()
	{
		tutorialManager = GameObjUtil.GetComponent<TutorialManager>(this);
	}
}
