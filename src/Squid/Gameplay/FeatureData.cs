/*
 * The serializable setting for one feature: its availability, Always by default, and an optional
 * lesson that is empty until set; it prints as the feature name.
 */
using System;

namespace Squid.Gameplay
{
	[Serializable]
	public class FeatureData
	{
		public Feature Feature;
		public FeatureAllowed Allowed = FeatureAllowed.Always;
		public LessonSavedAsString Lesson = new LessonSavedAsString();
		
		public FeatureData(Feature feature)
		{
			Feature = feature;
		}
		
		public override string ToString()
		{
			return Feature.ToString();
		}
	}
}
