using UnityEngine;

public class Edge 
{

	private bool isBigEdgeRotated = false;

	/// <summary>
	/// Returns the relative position on the dot unit of the edge gameobject.
	/// i.e. at which side the edge gameobject is located.
	/// </summary>
	/// <returns>The dot edge alignment.</returns>
	/// <param name="dotPosition">Dot position.</param>
	/// <param name="mousePosition">Mouse position.</param>
	public ALIGNMENT getDotEdgeAlign(Vector3 dotPosition, Vector3 mousePosition)
	{
		float diffX = dotPosition.x - mousePosition.x;
		float diffY = dotPosition.y - mousePosition.y;

		// diffX >= 0 means the touch is left of the dot or level with it.
		if(diffX >= 0f)//means cross is at LEFT or on top or at bottom
		{
			// Ties go to TOP or BOTTOM. Dot (0,0) with touch (-3,1) gives LEFT, and touch (2,2)
			// gives TOP.
			if(diffX > Mathf.Abs(diffY))
			{
				return ALIGNMENT.LEFT;
			}
			else
			{
				return (diffY >= 0f ? ALIGNMENT.BOTTOM : ALIGNMENT.TOP);
			}
		}
		else if(diffX < 0)//means cross is at RIGHT or on top or at bottom
		{
			if(Mathf.Abs(diffX) > Mathf.Abs(diffY))
			{
				return ALIGNMENT.RIGHT;
			}
			else
			{
				return (diffY >= 0f ? ALIGNMENT.BOTTOM : ALIGNMENT.TOP);
			}
		}
		// Reached only when a coordinate is NaN, because both comparisons then fail.
		return ALIGNMENT.NONE;
	}

	/// <summary>
	/// Sets the edge rotation after taking relative position of edge gameobject within the dot.
	/// </summary>
	/// <param name="align">Edge alignment.</param>
	/// <param name="edge">Edge gameobject.</param>
	public void setEdgeRotation( ALIGNMENT align,GameObject edge)
	{
		// Values above RIGHT turn the piece 90 degrees and values at or below turn it back. The
		// flag stops a second turn in the same state.
		if (align > ALIGNMENT.RIGHT && !isBigEdgeRotated)
		{
			edge.transform.Rotate(0f, 0f, 90f);
			isBigEdgeRotated = true;
		}
		else if (align <= ALIGNMENT.RIGHT && isBigEdgeRotated)
		{
			edge.transform.Rotate(0f, 0f, 90f);
			isBigEdgeRotated = false;
		}
	}
}
