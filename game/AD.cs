/// <summary>
/// The ad networks that GPA asks for an interstitial, in the order it asks them.
/// </summary>
public enum AD
{
	Ogury,
	Leadbolt
}
