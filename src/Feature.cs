/// <summary>
/// Switches for the optional parts of the game; both are on.
/// </summary>
public class Feature
{
	public static bool COINS = true;
	public static bool FACEBOOK = true;
}
