/*
 * Tracks, for one grid dot, which of its four sides are still blank and how many remain.
 * setDotInitialInfo must run first, since it marks sides facing the grid border as already filled.
 * getCorrespondingDotIndex gives the list offset of the neighbour that shares a side, and
 * fillCorrespondingDotSide fills that neighbour's opposite side.
 */
using UnityEngine;

public class Dot
{
	public bool isOnFirstRow = false;
	public bool isOnFirstColumn = false;
	public bool isOnLastRow = false;
	public bool isOnLastColumn = false;
	public bool isLeft = true;
	public bool isRight = true;
	public bool isTop = true;
	public bool isBottom = true;
	/// <summary>
	/// Counts the blank sides; after setup a corner dot has 2 and a border dot 3, for example row
	/// 0, column 0 gives 4 - 1 - 1 = 2.
	/// </summary>
	public int remainingEdges = 4;

	public void setDotInitialInfo(int row, int col)
	{
		if (col == 0)
		{
			isOnFirstColumn = true;
			isLeft = false;
			remainingEdges--;
		}
		else if (col == GLOBAL.colSize - 1)
		{
			isOnLastColumn = true;
			isRight = false;
			remainingEdges--;
		}

		// Rows are checked separately from columns, so a corner dot loses one side here and one
		// above.
		if (row == GLOBAL.rowSize - 1)
		{
			isOnLastRow = true;
			isBottom = false;
			remainingEdges--;
		}
		else if (row == 0)
		{
			isOnFirstRow = true;
			isTop = false;
			remainingEdges--;
		}

	}

	public bool isBlankSideInDot(ALIGNMENT sideTag)
	{
		bool status = false;
		switch (sideTag)
		{
			case ALIGNMENT.LEFT:
				if (isLeft)
				{
					status = true;
				}
				break;
			case ALIGNMENT.RIGHT:
				if (isRight)
				{
					status = true;
				}
				break;

			case ALIGNMENT.TOP:
				if (isTop)
				{
					status = true;
				}
				break;

			case ALIGNMENT.BOTTOM:
			if (isBottom)
			{
				status = true;
			}
			break;
			default:
			break;

		}

		return status;
	}

	public void fillBlankSide(ALIGNMENT sideTag)
	{
		switch (sideTag)
		{
			case ALIGNMENT.LEFT:
				isLeft = false;
				break;
			case ALIGNMENT.RIGHT:
				isRight = false;
				break;
			case ALIGNMENT.TOP:
				isTop = false;
				break;
			case ALIGNMENT.BOTTOM:
				isBottom = false;
				break;
			default:
				break;
			
		}
		// Decrements on every call, even for a side that is already filled or a tag that no case
		// matches.
		remainingEdges--;
	}

	public int getCorrespondingDotIndex(ALIGNMENT align)
	{
		int index = -1;

		switch (align)
		{
			case ALIGNMENT.LEFT:
				 // Dots are stored column by column, rowSize to a column, so a horizontal
				 // neighbour is rowSize away and a vertical one is 1 away; with rowSize 7, the
				 // left neighbour of index 10 is at 10 - 7 = 3.
				 index = -GLOBAL.rowSize;
				break;
			case ALIGNMENT.RIGHT:
				index = GLOBAL.rowSize;
			break;
			case ALIGNMENT.TOP:
				index = -1;
				break;
			case ALIGNMENT.BOTTOM:
				index = 1;
				break;

			default:
				break;
		}

		return index;
	}
	
	public void fillCorrespondingDotSide(ALIGNMENT align)
	{
		switch (align)
		{
			case ALIGNMENT.LEFT:
				fillBlankSide(ALIGNMENT.RIGHT);
				break;
			case ALIGNMENT.RIGHT:
				fillBlankSide(ALIGNMENT.LEFT);
				break;
			case ALIGNMENT.TOP:
				fillBlankSide(ALIGNMENT.BOTTOM);
				break;
			case ALIGNMENT.BOTTOM:
				fillBlankSide(ALIGNMENT.TOP);
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Returns false only for a side that faces the grid border, using the flags set in
	/// setDotInitialInfo.
	/// </summary>
	public bool isNearDotPresent(ALIGNMENT align)
	{
		switch (align)
		{
			case ALIGNMENT.LEFT:
				if (isOnFirstColumn)
				{
					return false;
				}
				break;
			case ALIGNMENT.RIGHT:
				if (isOnLastColumn)
				{
					return false;
				}
				break;
			case ALIGNMENT.TOP:
				if (isOnFirstRow)
				{
					return false;
				}
				break;
			case ALIGNMENT.BOTTOM:
				if (isOnLastRow)
				{
					return false;
				}
				break;

			default:
				break;
		}
		return true;
	}
}
