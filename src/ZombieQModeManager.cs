/// <summary>
/// Holds one static selected level, starting at 1, shared by all callers.
/// </summary>
public class ZombieQModeManager {

	public static int curSelectLevel = 1;
}
