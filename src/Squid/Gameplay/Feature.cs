/*
 * The features a level can allow or restrict; Level indexes FeatureManager entries by them.
 */
namespace Squid.Gameplay
{
	public enum Feature
	{
		Ink,
		Boost
	}
}
