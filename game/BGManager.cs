/*
 * On iPad, resets this object's local scale to one on every axis when it starts.
 */
using UnityEngine;

public class BGManager : MonoBehaviour
{
	void Start()
	{
		if (GLOBAL.isIpad)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
