/// <summary>
/// Static stealth flag, read by the example and tests after each step.
/// </summary>
public static class Variables
{
	public static bool isStealth;
}
