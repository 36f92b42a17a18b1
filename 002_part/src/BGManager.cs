using UnityEngine;

public class BGManager : MonoBehaviour
{
	void Start()
	{
		if (GLOBAL.isIpad)
		{
			// Vector2 converts with z = 0, so the z scale becomes 0 as well.
			transform.localScale = new Vector2(1f, 1f);
		}
	}
}
