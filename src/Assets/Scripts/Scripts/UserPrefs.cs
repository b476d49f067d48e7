/// <summary>
/// A global flag that starts false; the tests set it before cross-promotion clicks.
/// </summary>
public class UserPrefs
{
	public static bool ShowCategory;
}
