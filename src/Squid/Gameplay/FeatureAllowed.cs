/*
 * The availability rules for a feature, chosen per feature in FeatureData.Allowed.
 */
namespace Squid.Gameplay
{
	public enum FeatureAllowed
	{
		Always,
		AfterTutorial,
		AfterTutorialAlwaysEditor
	}
}
