/// <summary>
/// The two kinds of cross-promotion ad, Overall or Category.
/// </summary>
public enum AdTypes
{
	Overall,
	Category
}
