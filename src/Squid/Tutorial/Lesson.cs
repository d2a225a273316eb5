/*
 * Tutorial lessons, used as FeatureData lessons and as TutorialManager completion keys.
 */
namespace Squid.Tutorial
{
	public enum Lesson
	{
		Ink,
		Boost
	}
}
