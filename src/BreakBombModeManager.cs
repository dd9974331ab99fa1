/// <summary>
/// Holds the level chosen for the break-bomb mode, starting at 1.
/// </summary>
public class BreakBombModeManager {

	public static int curSelectLevel = 1;
}
