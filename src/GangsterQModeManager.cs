/// <summary>
/// Holds the enemy count and AI value set for the competitive mode.
/// </summary>
public class GangsterQModeManager {

	public static int eCount = 2;
	public static int ai = 50;
}
