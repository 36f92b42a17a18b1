/*
 * Registers this object's Dot when it starts, filling GamePlay's parallel lists in the order of
 * the shared counter.
 */
using UnityEngine;

public class DotInfo : MonoBehaviour 
{
	void Start () 
	{
		Dot dot = new Dot();
		addObjectToList(dot);
	}

	public void addObjectToList(Dot dot)
	{
		// Column-major order, so counter 9 with rowSize 7 gives column 1, row 2.
		int col = GLOBAL.dotCounter/GLOBAL.rowSize;
		int row = GLOBAL.dotCounter%GLOBAL.rowSize;

		dot.setDotInitialInfo(row,col);

		GamePlay.instance.dotArrayList.Insert(GLOBAL.dotCounter, dot);
		GamePlay.instance.dotGameObjectArrayList.Insert(GLOBAL.dotCounter, gameObject);

		GLOBAL.dotCounter++;
	}
}
