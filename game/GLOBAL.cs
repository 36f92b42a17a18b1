using UnityEngine;

/// <summary>
/// This class comprises the public static member variables, which are used in whole project source code
/// </summary>
public class GLOBAL : MonoBehaviour 
{
	public static int colSize = 7;
	/// <summary>
	/// Also the stride between columns in the dot list; 7 by 7 gives 49 dots.
	/// </summary>
	public static int rowSize = 7;
	public static bool isIpad;
	//***** options menu variables
	public static string kIsSoundOnOffKey = "isSoundOn";
	//***** Game play variables
	public static string strFirstPlayerName, strSecondPlayerName;
	public static int selectedTheme = 1;
	public static bool isSinglePlayer;
	/// <summary>
	/// Must be 0 before a board's dots start, since each DotInfo takes it as its list index.
	/// </summary>
	public static int dotCounter;

	//***** Result scene variables
	public static int player1Face, player2Face;

	//***** Revmob Ads
	public static bool isGameScene;
	public static int menuAdCounter;
	public static int gameAdCounter;
	public static int gameOverAdCounter;


}
