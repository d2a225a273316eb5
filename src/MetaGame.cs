/// <summary>
/// Global switches, plus the world and level indices from which LoadScene builds scene names.
/// </summary>
public static class MetaGame
{
	public static bool EnabledTutorials = true;
	public static bool EnabledGrowing = true;
	public static int currentWorld = 0;
	public static int currentLevel = 0;
}
