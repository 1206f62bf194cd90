/// <summary>
/// Holds one shared gravity value of -1 that any code can read or change.
/// </summary>
public static class GamePhysics {

	public static float gravity = -1.0f;
}
