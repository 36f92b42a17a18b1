/// <summary>
/// The side of a dot that an edge takes. The order matters: LEFT and RIGHT edges join two columns
/// and lie flat, while the values above RIGHT join two rows and are turned 90 degrees.
/// </summary>
public enum ALIGNMENT
{
	LEFT,
	RIGHT,
	TOP,
	BOTTOM,
	NONE
}
