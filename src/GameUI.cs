/// <summary>
/// Static fields that share the time text, score and time bonus globally.
/// </summary>
public class GameUI {

	public static string time;
	public static int score, timebonus;
}
