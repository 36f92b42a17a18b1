/*
 * Each button click logs a screen, passes count to GPA.Instance.ShowAd, and shows the count before
 * incrementing it, cycling through 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGPA : MonoBehaviour {

	public Text text;
	int count=0;

	public void ButtonClick()
	{
		GPA.Instance.LogScreen("Main Menu");
		GPA.Instance.ShowAd (count);

		text.text = " Button Clicked " + count++;

		if (count == 4)
			count = 0;
			
	}

	// Use this for initialization
	public void Start () {
	}
}
