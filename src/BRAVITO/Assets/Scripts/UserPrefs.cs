/// <summary>
/// Static settings that outlive each scene, so the tests reset them.
/// </summary>
public static class UserPrefs
{
	public static bool isSound = true;
	public static bool isMusic = true;
	public static int stealthCounter;
	public static bool supportAnimal1;
	public static bool supportAnimal2;
}
