using System.Collections.Generic;

/// <summary>
/// The computer's moves in single-player. It plays red through GamePlay's red path: it sets
/// currentDotIndex and currentAlign, then hands the small red edge to moveEdgeAtPosition.
/// </summary>
public class RedEdge
{
	static readonly ALIGNMENT[] sides = { ALIGNMENT.LEFT, ALIGNMENT.RIGHT, ALIGNMENT.TOP, ALIGNMENT.BOTTOM };
	/// <summary>
	/// A box's sides as its corners hold them: the top and left sides are the top-left dot's RIGHT
	/// and BOTTOM, the bottom and right sides the bottom-right dot's LEFT and TOP.
	/// </summary>
	static readonly ALIGNMENT[] boxSides = { ALIGNMENT.RIGHT, ALIGNMENT.BOTTOM, ALIGNMENT.LEFT, ALIGNMENT.TOP };

	/// <summary>
	/// Draws the fourth side of a box that has three and returns true; false where no box has three.
	/// </summary>
	public bool isSquareComplete()
	{
		List<Dot> dots = GamePlay.instance.dotArrayList;
		for (int topLeft = 0; topLeft < dots.Count; topLeft++)
		{
			if (dots[topLeft].isOnLastRow || dots[topLeft].isOnLastColumn)
			{
				continue;
			}
			int bottomRight = topLeft + GLOBAL.rowSize + 1;
			int openSide = -1, openCount = 0;
			for (int side = 0; side < boxSides.Length; side++)
			{
				if (dots[side < 2 ? topLeft : bottomRight].isBlankSideInDot(boxSides[side]))
				{
					openSide = side;
					openCount++;
				}
			}
			if (openCount == 1)
			{
				drawEdge(openSide < 2 ? topLeft : bottomRight, boxSides[openSide]);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Draws an edge on an open side of that dot, or else of the next dot that has one.
	/// </summary>
	public void setEdgeAtRandomlySelectedDot(int index)
	{
		List<Dot> dots = GamePlay.instance.dotArrayList;
		for (int n = 0; n < dots.Count; n++)
		{
			int dotIndex = (index + n) % dots.Count;
			foreach (ALIGNMENT side in sides)
			{
				if (dots[dotIndex].isBlankSideInDot(side))
				{
					drawEdge(dotIndex, side);
					return;
				}
			}
		}
	}

	void drawEdge(int dotIndex, ALIGNMENT side)
	{
		GamePlay.instance.currentDotIndex = dotIndex;
		GamePlay.instance.currentAlign = (int)side;
		GamePlay.instance.moveEdgeAtPosition(GamePlay.instance.smallRedPrefab);
	}
}
