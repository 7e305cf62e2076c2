/// <summary>
/// The names chosen on the selection screens, kept for the session.
/// </summary>
public class SessionManager {

	public static string SelectedCharacter;
	public static string EyeLashSelectedBrush;
	public static string LinerSelectedBrush;
}
