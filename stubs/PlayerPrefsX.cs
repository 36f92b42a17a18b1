// Stand-in for PlayerPrefsX: a bool is true where PlayerPrefs holds 1 under its key.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
}
