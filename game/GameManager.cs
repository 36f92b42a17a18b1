/*
 * Exposes top and bottom menu transforms for assignment in the Unity inspector.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public Transform TopMenu;
	public Transform BottomMenu;
	void Start () 
	{
		if (GLOBAL.isIpad)
		{
		}
	}
}
