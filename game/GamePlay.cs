/*
 * Plays one dots-and-boxes round. OnEnable applies the theme, spawns dots and resets scores.
 * Update raycasts the pointer each frame, so pressing, dragging and releasing over a dot first
 * previews an edge and then places one. Placement runs through moveEdgeAtPosition, setBlueEdge and
 * setBigEdgeAtPosition, which marks the side on both end dots and checks nearby boxes via
 * setBoxInColumn or setBoxInRow. A closed box spawns a face and keeps the turn; otherwise
 * setPlayerTurn hands it over and, in single-player mode, schedules a RedEdge move. When the
 * counters reach the box count a result dialog appears, and OnDisable destroys everything spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GamePlay : MonoBehaviour
{
	//objects
	public GameObject[] dotArray;
	/// <summary>
	/// blueLineArray and redLineArray, like dotArray, hold one prefab per theme and are indexed by
	/// GLOBAL.selectedTheme - 1 in initThemeImages, so each array needs an entry for every theme.
	/// </summary>
	public GameObject[] blueLineArray;
	public GameObject[] redLineArray;
	/// <summary>
	/// bigBlue and bigRed are the single reusable preview edges shown while dragging; they are
	/// moved, rotated and hidden, never instantiated.
	/// </summary>
	public GameObject bigBlue;
	public GameObject bigRed;
	public GameObject playerturn;
	public GameObject blueBoxPrefab;
	public GameObject redBoxPrefab;
	/// <summary>
	/// Both small line prefabs are reassigned per theme in initThemeImages; passing one of them to
	/// moveEdgeAtPosition, instead of a big preview edge, is what makes setBlueEdge place a
	/// permanent edge.
	/// </summary>
	public GameObject smallRedPrefab;
	public GameObject smallBluePrefab;
	public GameObject dotPrefab;
	/// <summary>
	/// face1Prefab to face5Prefab are the box fills; setBoxAtPosition picks the one matching the
	/// face number of the player who closed the box.
	/// </summary>
	public GameObject face1Prefab;
	public GameObject face2Prefab;
	public GameObject face3Prefab;
	public GameObject face4Prefab;
	public GameObject face5Prefab;
	public GameObject redBgPrefab;
	public GameObject blueBgPrefab;
	public tk2dTextMesh BluePlrCounter;
	public tk2dTextMesh RedPlrCounter;
	public tk2dTextMesh player1Name;
	public tk2dTextMesh player2Name;
	public tk2dTextMesh winnerName;
	public GameObject gameWon;
	public GameObject gameLost;
	public GameObject gameDraw;
	public GameObject gamePlay;
	public GameObject tutorial;
	public GameObject soundButton;
	public GameObject sendReview;
	public GameObject BtnFinal;
	public GameObject congDialog;

	/// <summary>
	/// initialpos1 is where the first dot of the grid goes. diff is the vertical gap from
	/// initialpos1 to initialpos2, and it scales the grid spacing and every edge and box offset.
	/// </summary>
	public Transform initialpos1;
	public Transform initialpos2;

	//Variables
	public int currentDotIndex = -1;
	/// <summary>
	/// currentAlign holds the last aimed side as an int cast from ALIGNMENT. setRedEdge reads it
	/// back, so it must be set before that call. currentDotIndex, above, stays -1 until a dot is
	/// pressed.
	/// </summary>
	public int currentAlign;

	public bool isGameComplete; 

	GameObject currentDot; 
	float depth = -1f; //As we are using 2d Camera, giving depth -1
	float diff;
	bool isFirstPlayerTurn;
	/// <summary>
	/// isTutorial blocks all three touch handlers. It is set while the tutorial panel is open and
	/// also once a result dialog appears, which freezes the board.
	/// </summary>
	bool isTutorial;
	/// <summary>
	/// Per-player box counts. Their sum is compared with (rowSize - 1) * (colSize - 1) to decide
	/// when the game ends.
	/// </summary>
	int blueBoxCounter, redBoxCounter;

	/// <summary>
	/// Spawned edges, boxes and box backgrounds are tracked so OnDisable can destroy them.
	/// dotGameObjectArrayList also filters touch hits and, through a shared index with
	/// dotArrayList, maps a dot object to its Dot data.
	/// </summary>
	List<GameObject> blueEdgeArray = new List<GameObject>() ;
	List<GameObject> redEdgeArray = new List<GameObject>() ;
	List<GameObject> blueBoxArray = new List<GameObject>() ;
	List<GameObject> redBoxArray = new List<GameObject>();
	List<GameObject> boxBgArray = new List<GameObject>();
	public List<GameObject> dotGameObjectArrayList = new List<GameObject>() ;

	/// <summary>
	/// Edge helpers created in Start. setBlueEdge uses edge on the first player's turn and redEdge
	/// otherwise, both to turn the pointer position into a side and to rotate the preview.
	/// </summary>
	Edge edge ;
	Edge redEdge;

	/// <summary>
	/// Set in OnEnable, so it refers to the most recently enabled GamePlay.
	/// </summary>
	public static GamePlay instance;
	/// <summary>
	/// Recreated empty in OnEnable. Lookups in setBlueEdge and setBigEdgeAtPosition assume its
	/// entries line up index for index with dotGameObjectArrayList.
	/// </summary>
	public List<Dot> dotArrayList;
	// Use this for initialization
	void Start ()
	{
		// Start runs after the first OnEnable but before any Update, so both helpers exist by the
		// time touch input can reach setBlueEdge.
		edge = new Edge ();
		redEdge = new Edge ();
	}

	/// <summary>
	/// Among bg1 to bg6, only the background matching GLOBAL.selectedTheme stays visible, and
	/// prefabs and button sprites switch to that theme's variants. selectedTheme is 1-based: theme
	/// 2 uses array element 1 and sprite names ending in 2.
	/// </summary>
	private void initThemeImages(){
		for (int i = 1; i <= 6; i++) {	
			GameObject.Find("bg"+i).GetComponent<SpriteRenderer>().enabled =  false;
		}
		GameObject.Find("bg"+GLOBAL.selectedTheme).GetComponent<SpriteRenderer>().enabled =  true;

		dotPrefab = dotArray[GLOBAL.selectedTheme - 1];
		smallRedPrefab = redLineArray[GLOBAL.selectedTheme -1];
		smallBluePrefab = blueLineArray[GLOBAL.selectedTheme -1];
		bigRed.GetComponent<tk2dSprite>().SetSprite("red_line_"+GLOBAL.selectedTheme);
		bigBlue.GetComponent<tk2dSprite>().SetSprite("blue_line_"+GLOBAL.selectedTheme);
		GameObject.Find("MenuButton").GetComponent<tk2dSprite>().SetSprite("menuButton_"+GLOBAL.selectedTheme);
		GameObject.Find("resetButton").GetComponent<tk2dSprite>().SetSprite("replay_"+GLOBAL.selectedTheme);
		GameObject.Find("TutorialBtn").GetComponent<tk2dSprite>().SetSprite("tutorial_"+GLOBAL.selectedTheme);

		// GameObject.Find only returns active objects, so the on and off sound states are each
		// checked before use; whichever is hidden keeps its previous sprite.
		if(GameObject.Find("OnState")){
			GameObject.Find("OnState").GetComponent<tk2dSprite>().SetSprite("sound_"+GLOBAL.selectedTheme);
		}
		if(GameObject.Find("OffState"))
		{
			GameObject.Find("OffState").GetComponent<tk2dSprite>().SetSprite("muteButton_"+GLOBAL.selectedTheme);

		}
		GameObject.Find("RedPlayer").GetComponent<tk2dSprite>().SetSprite("red_circle_"+GLOBAL.selectedTheme);
		GameObject.Find("BluePlayer").GetComponent<tk2dSprite>().SetSprite("blue_circle_"+GLOBAL.selectedTheme);
		// Theme 3 moves the four header buttons to fixed local positions; other themes keep the
		// scene layout.
		if(GLOBAL.selectedTheme == 3){
			GameObject.Find("MenuButton").transform.localPosition = new Vector2(-25.8f,44.8f);
			GameObject.Find("resetButton").transform.localPosition = new Vector2(-8.95f,44.46f);
			GameObject.Find("TutorialBtn").transform.localPosition = new Vector2(7.82f,45f);
			GameObject.Find("ToggleButton (1)").transform.localPosition = new Vector2(23.6f,45.3f);
		}
	}

	/// <summary>
	/// The order matters. The theme must pick dotPrefab, and diff must be measured, before
	/// createGrid spawns dots. dotArrayList must also be emptied before the board is rebuilt.
	/// </summary>
	void OnEnable ()
	{
		instance = this;
		SoundManager.instance.PlayBackgroundSound();
		initThemeImages ();
		diff = initialpos1.position.y - initialpos2.position.y; 
		dotArrayList = new List<Dot> ();
		createGrid ();
		initializeGameData ();
	}

	/// <summary>
	/// Walks backwards so that removing the current item never shifts one not yet visited; each
	/// background is destroyed after it leaves the list.
	/// </summary>
	public void eraseBoxBgs(){
		for (int i = boxBgArray.Count - 1; i >= 0; i--) {
			GameObject box = boxBgArray[i];
			boxBgArray.Remove(box);
			Destroy(box);
		}
	}

	/// <summary>
	/// Resets both scores to zero, gives the first turn to player one, hides the result panel and
	/// syncs the sound toggle with SoundManager.
	/// </summary>
	private void initializeGameData ()
	{
		setPlayerInfo ();
		isGameComplete = false;
		blueBoxCounter = redBoxCounter =  0;
		BluePlrCounter.text = string.Empty + blueBoxCounter;
		RedPlrCounter.text = string.Empty + redBoxCounter;
		isFirstPlayerTurn = true;
		GLOBAL.dotCounter = 0;
		gameWon.SetActive (false);
		soundButton.GetComponent<tk2dUIToggleButton>().IsOn = SoundManager.instance.isSoundOn;
	}

	public void setPlayerInfo(){
		GameObject.Find("player1Icon").GetComponent<tk2dSprite>().SetSprite("face"+GLOBAL.player1Face+"Circle");
		GameObject.Find("player2Icon").GetComponent<tk2dSprite>().SetSprite("face"+GLOBAL.player2Face+"Circle");
		player1Name.text = GLOBAL.strFirstPlayerName;
		player2Name.text = GLOBAL.strSecondPlayerName;
		playerturn.SetActive (false);
	}
	// Update is called once per frame
	void Update ()
	{
		DetectTouchObject ();
	}

	/// <summary>
	/// Lays dots out column by column: x grows by diff + 1.2 per column and y falls by diff - 0.7
	/// per row, all at depth -1. With diff 2, the dot at column 1, row 2 sits 3.2 right of and 2.6
	/// below initialpos1. Spawn order is index = column * rowSize + row, matching the box checks,
	/// which treat index ±1 as the dot above or below and ±rowSize as the neighbouring column.
	/// </summary>
	public void createGrid ()
	{
		float tempXPos = initialpos1.position.x;
		float tempYPos = initialpos1.position.y;
		for (int i = 0; i < GLOBAL.colSize; i++) {
			for (int j = 0; j < GLOBAL.rowSize; j++) {
				Instantiate (dotPrefab, new Vector3 (tempXPos + (diff + 1.2f) * i, tempYPos - ((diff - 0.7f) * j), depth), Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Called every frame. A ray from the pointer that hits an object in dotGameObjectArrayList is
	/// routed by mouse-button state to the begin, move or end handler. When the ray hits nothing,
	/// the blue preview is hidden.
	/// </summary>
	void DetectTouchObject ()
	{
		Vector3 mousePosition = Input.mousePosition;
		Ray ray = Camera.main.ScreenPointToRay (mousePosition);
		RaycastHit hit;

		if (Physics.Raycast (ray, out hit)) {
			if (dotGameObjectArrayList.Contains (hit.transform.gameObject)) {
				if (Input.GetMouseButtonDown (0)) {
					if (GLOBAL.isSinglePlayer && !playerturn.activeSelf) {
						mouseTouchBegan (hit.transform.gameObject);
					} else {
						mouseTouchBegan (hit.transform.gameObject);
					}
				} else if (Input.GetMouseButton (0)) {
					mouseTouchMoved (hit.transform.gameObject);
				} else if (Input.GetMouseButtonUp (0)) {
					mouseTouchEnded (hit.transform.gameObject);
				}
			}
		} else {
			bigBlue.SetActive(false);
		}
	}

	/// <summary>
	/// Rejects presses during the computer's turn in single-player mode and while the board is
	/// locked. Otherwise it records the pressed dot and shows the current player's preview edge.
	/// </summary>
	public void mouseTouchBegan (GameObject hitedDot)
	{
		if (!isFirstPlayerTurn && GLOBAL.isSinglePlayer) {
			return;
		}
		if (isTutorial) {
			return;
		}
		currentDot = hitedDot;
		currentDotIndex = dotGameObjectArrayList.IndexOf (currentDot);
		moveEdgeAtPosition (isFirstPlayerTurn ? bigBlue : bigRed); // set Big edge by calling moveEdgeAtPosition .
	}

	/// <summary>
	/// Does nothing unless a preview edge is showing. When the pointer enters a new dot, only
	/// currentDot changes; the preview is re-aimed on later frames while the pointer stays over
	/// that same dot.
	/// </summary>
	public void mouseTouchMoved (GameObject hitedDot)
	{
		if (!bigBlue.activeSelf && !bigRed.activeSelf) {
			return;
		}
		if (isTutorial) {
			return;
		}
		if (currentDot != hitedDot) {
			currentDot = hitedDot;
		} else {
			currentDotIndex = dotGameObjectArrayList.IndexOf (currentDot);
			moveEdgeAtPosition (isFirstPlayerTurn ? bigBlue : bigRed);
		}
	}

	/// <summary>
	/// Hides the preview, then sends the current player's small edge prefab through
	/// moveEdgeAtPosition. Because that prefab is not a big edge, setBlueEdge places a permanent
	/// edge on the side getDotEdgeAlign picks, which may pass the turn.
	/// </summary>
	public void mouseTouchEnded (GameObject hitedDot)
	{
		if (isTutorial) {
			return;
		}
		if (!bigBlue.activeSelf && !bigRed.activeSelf) { // if bigBlue or bigRed are not active , do nothing 
			return;
		}
		setBigEdge ();
		currentDot = hitedDot;
		currentDotIndex = dotGameObjectArrayList.IndexOf (currentDot);
		moveEdgeAtPosition (isFirstPlayerTurn ? smallBluePrefab : smallRedPrefab); // move Small Blue/Red Edge after Big Blue/Red Edge
		if (SoundManager.instance.isSoundOn) {
			GameObject.Find("dot"+GLOBAL.selectedTheme).GetComponent<AudioSource>().Play();
		}
	}	

	/// <summary>
	/// In single-player mode presses are only accepted on the first player's turn, so bigBlue is
	/// the only preview there and the one hidden.
	/// </summary>
	public void setBigEdge(){
		if(GLOBAL.isSinglePlayer || isFirstPlayerTurn){
			bigBlue.SetActive(false);
		} else {
			bigRed.SetActive(false);
		}
	}

	/// <summary>
	/// Spawns a permanent edge from prefab. LEFT and RIGHT edges are nudged 0.05 down and stretched
	/// to 1.42 wide; TOP and BOTTOM edges are nudged 0.1 left; getEdgePosition then adds the side
	/// offset. The edge joins the blue list only when prefab is smallBluePrefab. Both end dots get
	/// the side marked, the far one found at index + getCorrespondingDotIndex(align). Then the
	/// boxes are checked, with dest as a placeholder the checks replace.
	/// </summary>
	public void setBigEdgeAtPosition (ALIGNMENT align, GameObject prefab) // set Big Blue/Red Edge at currentDot position
	{
		Vector3 edgePosition = currentDot.transform.position; 
		bool isWidthSmall = false;
		if (align == ALIGNMENT.TOP || align == ALIGNMENT.BOTTOM) {
			edgePosition = new Vector3(currentDot.transform.position.x - 0.1f, currentDot.transform.position.y, currentDot.transform.position.z); // set edge position based on the Align.
		} else {
			isWidthSmall = true;
			edgePosition = new Vector3(currentDot.transform.position.x, currentDot.transform.position.y - 0.05f, currentDot.transform.position.z); // set edge position based on the Align.
		}
		GameObject smallEdge = (GameObject)(Instantiate (prefab, getEdgePosition (edgePosition, align), Quaternion.identity)); // instantiate the Big blue/Red edge at Given Position.
		if (isWidthSmall) {
			smallEdge.transform.localScale = new Vector2(1.42f , 1 );
		}
		if (prefab == smallBluePrefab) {
			blueEdgeArray.Add (smallEdge); // store the Big blue/Red edge in a List of bue/Red edge GameObject.
		} else {
			redEdgeArray.Add (smallEdge);
		}

		// Only TOP and BOTTOM are greater than RIGHT, so only those edges are turned 90 degrees.
		if (align > ALIGNMENT.RIGHT) { // rotate the edge by 90 degree based on the Align TOP/BOTTOM.
			smallEdge.transform.Rotate(0, 0, 90);
		}
		int index = dotGameObjectArrayList.IndexOf(currentDot); // get the index of currentDot from dotGameObjectArrayList.
		Dot currentDotObject = dotArrayList [index]; 
		currentDotObject.fillBlankSide (align); // fill the blank side of the CurrentDot
		Dot newDotObject = dotArrayList [index + currentDotObject.getCorrespondingDotIndex (align)]; // get the Corresponding Dot object of CurrentDot.
		newDotObject.fillCorrespondingDotSide (align); // fill the blank side of CorrespondingDot
		Dot dest = new Dot ();
		// LEFT and RIGHT compare as the lowest enum values here, so this split and the rotation
		// check both depend on the ALIGNMENT declaration order staying LEFT, RIGHT, then TOP and
		// BOTTOM.
		if (align <= ALIGNMENT.RIGHT) { // if Align is Left / Right , then setBox in a Column else in a  Row
			setBoxInColumn (align, currentDotObject, newDotObject, dest);
		} else {
			setBoxInRow (align, currentDotObject, newDotObject, dest);
		}
	}

	/// <summary>
	/// Refreshes currentDot from currentDotIndex. The first player in either mode, and both players
	/// in two-player mode, go through setBlueEdge, which reads the pointer. The computer's turn in
	/// single-player mode goes through setRedEdge, which reuses currentAlign.
	/// </summary>
	public void moveEdgeAtPosition (GameObject newEdge) // set Big Blue/Red Edge at currentDot potion .
	{
		currentDot = dotGameObjectArrayList [currentDotIndex];
		if (isFirstPlayerTurn || !GLOBAL.isSinglePlayer) {
			setBlueEdge (newEdge);
		} else {
			setRedEdge (newEdge);
		}
	}

	/// <summary>
	/// Only acts when the Dot reports the chosen side blank, so a taken side leaves everything
	/// unchanged. The side is stored in currentAlign. bigBlue or bigRed is moved and rotated as a
	/// preview; any other object is treated as a prefab to place for good.
	/// </summary>
	private void setBlueEdge (GameObject newEdge)
	{
		Dot currentDotItem = dotArrayList [currentDotIndex];
		ALIGNMENT dotEdgeAlign = (isFirstPlayerTurn ? edge : redEdge).getDotEdgeAlign (currentDot.transform.position, Camera.main.ScreenToWorldPoint (Input.mousePosition));
		if (currentDotItem.isBlankSideInDot (dotEdgeAlign)) {
			if (!newEdge.activeSelf) {
				newEdge.SetActive (true); // Set edge Active 
			}
			currentAlign = (int)dotEdgeAlign;
			newEdge.transform.position = getEdgePosition (currentDot.transform.position, dotEdgeAlign); // get ALignment of Edge.
			if (newEdge == bigBlue || newEdge == bigRed) {       
				(isFirstPlayerTurn ? edge : redEdge).setEdgeRotation (dotEdgeAlign, newEdge); // set the rotation of BigEdge
			} else {
				setBigEdgeAtPosition (dotEdgeAlign, newEdge);
			}
		}
	}

	/// <summary>
	/// Places an edge on currentDot at the stored currentAlign without consulting the pointer.
	/// </summary>
	public void setRedEdge (GameObject newEdge)
	{
		setBigEdgeAtPosition ((ALIGNMENT)currentAlign, newEdge);
	}

	/// <summary>
	/// Returns the dot position shifted by half of diff plus a fixed nudge toward the given side,
	/// with z forced to -0.5. With diff 2: LEFT gives x - 1.6, RIGHT x + 1.38, TOP y + 0.65 and
	/// BOTTOM y - 0.76.
	/// </summary>
	public Vector3 getEdgePosition (Vector3 dotPosition, ALIGNMENT align)
	{
		Vector3 edgePosition = dotPosition;
		float halfDiff = diff / 2;

		switch (align) {
		case ALIGNMENT.LEFT:
			print ("onLeft");
			edgePosition.x = dotPosition.x - halfDiff - 0.6f;
			break;
		case ALIGNMENT.RIGHT:
			print ("onRight");
			edgePosition.x = dotPosition.x + halfDiff + 0.38f;
			break;
		case ALIGNMENT.TOP:
			print ("onTop");
			edgePosition.y = dotPosition.y + halfDiff - 0.35f;
			break;
		case ALIGNMENT.BOTTOM:
			edgePosition.y = dotPosition.y - halfDiff + 0.24f;
			print ("onBottom");
			break;
		}
		edgePosition.z = -0.5f;
		return edgePosition;
	}

	/// <summary>
	/// Used for LEFT and RIGHT edges, whose boxes lie above and below. The upper box is checked
	/// when dot1 is not on the first row and neither end reports isTop; it closes when the dot one
	/// index back no longer has a blank side in align. The lower box mirrors this with index + 1
	/// and isBottom. With index 13 the dots checked are 12 and 14. Both boxes can close on one
	/// move, and the turn passes only if neither does.
	/// </summary>
	public void setBoxInColumn (ALIGNMENT align, Dot dot1, Dot dot2, Dot dot3)
	{
		bool isSetBox = false;
		if (!dot1.isOnFirstRow && !dot1.isTop && !dot2.isTop) { // set box in Top 
			dot3 = dotArrayList [currentDotIndex - 1];
			if (!dot3.isBlankSideInDot(align)) {
				isSetBox = true;
				print("Align Column:"+align);
				if(align == ALIGNMENT.LEFT){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x - diff / 2 - 0.4f, currentDot.transform.position.y + diff / 1.9f - 0.2f, depth));
				} else if(align == ALIGNMENT.RIGHT){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x + diff / 2 + 0.6f, currentDot.transform.position.y + diff / 1.9f - 0.2f, depth));
				}
			}
		}
		
		if (!dot1.isOnLastRow && !dot1.isBottom && !dot2.isBottom) { // set box in bottom .
			dot3 = dotArrayList [currentDotIndex + 1];
			if (!dot3.isBlankSideInDot(align)) {
				isSetBox = true;
				print("Align Column 2:"+align);
				if(align == ALIGNMENT.LEFT){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x - diff / 2 - 0.4f, (currentDot.transform.position.y - diff / 2.1f) + 0.4f, depth));
				} else if(align == ALIGNMENT.RIGHT){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x + diff / 2 + 0.6f, (currentDot.transform.position.y - diff / 2.1f) + 0.4f, depth));
				}
			}
		}
		if (!isSetBox) {
			setPlayerTurn (); // if checkBoxDone is false then set the PlayerTurn or else allow the same player to play
		}
	}

	/// <summary>
	/// Used for TOP and BOTTOM edges, with the same scheme turned sideways. The left box needs dot1
	/// off the first column and no isLeft on either end, and looks at the dot rowSize back. The
	/// right box needs dot1 off the last column and no isRight, and looks at the dot rowSize ahead.
	/// With rowSize 5 and index 13, those are 8 and 18.
	/// </summary>
	public void setBoxInRow (ALIGNMENT align, Dot dot1, Dot dot2, Dot dot3)
	{
		bool isSetBox = false;
		if (!dot1.isOnFirstColumn && !dot1.isLeft && !dot2.isLeft) { // set box at left
			dot3 = dotArrayList [currentDotIndex - GLOBAL.rowSize];
			if (!dot3.isBlankSideInDot(align)) {
				isSetBox = true;
				print("Align row :"+align);
				if(align == ALIGNMENT.TOP){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x - diff / 2 - 0.4f, currentDot.transform.position.y + diff / 1.9f - 0.3f, depth));
				} else if(align == ALIGNMENT.BOTTOM){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x - diff / 2 - 0.4f, (currentDot.transform.position.y - diff / 2.1f) + 0.3f, depth));
				}
			}
		}
		if (!dot1.isOnLastColumn && !dot1.isRight && !dot2.isRight) { // set box in right.
			dot3 = dotArrayList [currentDotIndex + GLOBAL.rowSize];
			if (!dot3.isBlankSideInDot(align)) {
				isSetBox = true;
				print("Align row 2:"+align);
				if(align == ALIGNMENT.TOP){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x + diff / 2 + 0.5f, currentDot.transform.position.y + diff / 1.9f - 0.3f, depth));
				} else if(align == ALIGNMENT.BOTTOM){
					setBoxAtPosition (new Vector3 (currentDot.transform.position.x + diff / 2 + 0.6f, (currentDot.transform.position.y - diff / 2.1f) + 0.4f, depth));
				}
			}
		}
		if (!isSetBox) {
			setPlayerTurn (); // if checkBox is false then set the PlayerTurn or else allow the same player to play
		}
	}

	/// <summary>
	/// Plays the box sound and spawns the face prefab of whoever closed the box, chosen from the
	/// pair player1Face and player2Face. The box starts at scale 1.8 and 0.3 to the left, shrinks
	/// through playAniamtionOnBox, and is then counted by setBoxCounter.
	/// </summary>
	public void setBoxAtPosition (Vector3 position)
	{
		SoundManager.instance.PlayboxCompleteSound();
		GameObject box = null;
		if (GLOBAL.player1Face == 1) {
			if(GLOBAL.player2Face == 2){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face1Prefab : face2Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 3){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face1Prefab : face3Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 4){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face1Prefab : face4Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
			if(GLOBAL.player2Face == 5){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face1Prefab : face5Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
		}

		if (GLOBAL.player1Face == 2) {
			if(GLOBAL.player2Face == 1){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face2Prefab : face1Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 3){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face2Prefab : face3Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 4){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face2Prefab : face4Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
			if(GLOBAL.player2Face == 5){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face2Prefab : face5Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
		}

		if (GLOBAL.player1Face == 3) {
			if(GLOBAL.player2Face == 1){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face3Prefab : face1Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 2){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face3Prefab : face2Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 4){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face3Prefab : face4Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
			if(GLOBAL.player2Face == 5){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face3Prefab : face5Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
		}
		if (GLOBAL.player1Face == 4) {
			if(GLOBAL.player2Face == 1){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face4Prefab : face1Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 2){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face4Prefab : face2Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 3){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face4Prefab : face3Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
			if(GLOBAL.player2Face == 5){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face4Prefab : face5Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
		}
		if (GLOBAL.player1Face == 5) {
			if(GLOBAL.player2Face == 2){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face5Prefab : face2Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 3){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face5Prefab : face3Prefab, position, Quaternion.identity)); // instantiate the Given box at position

			}
			if(GLOBAL.player2Face == 4){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face5Prefab : face4Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
			if(GLOBAL.player2Face == 1){
				box = (GameObject)(Instantiate (isFirstPlayerTurn ? face5Prefab : face1Prefab, position, Quaternion.identity)); // instantiate the Given box at position
			}
		}

		// Each counter equals its list's length, since both are reset together and the counter
		// rises right after each insert, so every box goes to the end of its list.
		if (isFirstPlayerTurn) {
			blueBoxArray.Insert (blueBoxCounter, box); // store the blue/Red box GameObjects in a List
		} else {
			redBoxArray.Insert (redBoxCounter, box);// store the blue/Red box GameObjects in a List
		}
		box.transform.localScale = new Vector3 (1.8f, 1.8f, 1);
		box.transform.localPosition = new Vector2 (box.transform.localPosition.x - 0.3f, box.transform.localPosition.y);
		StartCoroutine (playAniamtionOnBox (box, 1.8f)); // set Animation for box after instantiation
		setBoxCounter (); // set the BoxCounter 
	}

	/// <summary>
	/// Adds to the counter of the player whose turn it is and updates that label. Once the sum
	/// reaches (rowSize - 1) * (colSize - 1), for example 16 on a 5 by 5 grid, the game-over
	/// coroutine starts.
	/// </summary>
	public void setBoxCounter ()
	{
		if (isFirstPlayerTurn) {
			blueBoxCounter++;
			BluePlrCounter.GetComponent<tk2dTextMesh>().text = blueBoxCounter.ToString();
		} else {
			redBoxCounter++;
			RedPlrCounter.GetComponent<tk2dTextMesh>().text = redBoxCounter.ToString();
		}
		if (blueBoxCounter + redBoxCounter >= ((GLOBAL.rowSize - 1) * (GLOBAL.colSize - 1))) // Call the gameover Actions when all boxes are filled.
		{
			StartCoroutine(performLevelOverAction () );
		}
	}

	/// <summary>
	/// After half a second, picks the outcome. Equal counters show the draw message with no face.
	/// More blue boxes congratulate player one. Fewer blue boxes show the sorry message with player
	/// one's face in single-player mode, or congratulate player two otherwise. Each branch locks
	/// input through isTutorial and replaces the music with the matching sound. The final dialog
	/// then slides to y 0, and an ad is requested unless the stored remove-ads flag is set.
	/// </summary>
	IEnumerator performLevelOverAction ()
	{
		yield return new WaitForSeconds (0.5f);
		if (blueBoxCounter == redBoxCounter) {
			gameWon.SetActive (true);
			BtnFinal.SetActive(true);
			congDialog.SetActive(true);
			congDialog.transform.FindChild("playerFace").GetComponent<MeshRenderer>().enabled = false;
			congDialog.transform.FindChild("message").GetComponent<tk2dSprite>().SetSprite("GameDraw");
			isTutorial = true;
			SoundManager.instance.StopAllSound();
			if (SoundManager.instance.isSoundOn) {
				GameObject.Find("game draw").GetComponent<AudioSource>().Play();
			}
		} else if (blueBoxCounter > redBoxCounter) {
			gameWon.SetActive (true);
			BtnFinal.SetActive(true);
			congDialog.SetActive(true);
			isTutorial = true;
			congDialog.transform.FindChild("playerFace").GetComponent<MeshRenderer>().enabled = true;
			congDialog.transform.FindChild("playerFace").GetComponent<tk2dSprite>().SetSprite("faceFinal"+GLOBAL.player1Face);
			congDialog.transform.FindChild("message").GetComponent<tk2dSprite>().SetSprite("Congratulations");

			SoundManager.instance.StopAllSound();
			if (SoundManager.instance.isSoundOn) {
				GameObject.Find ("you win 3").GetComponent<AudioSource> ().Play ();
			}
		} else if (GLOBAL.isSinglePlayer) {
			gameWon.SetActive (true);
			BtnFinal.SetActive(true);
			congDialog.SetActive(true);
			isTutorial = true;
			congDialog.transform.FindChild("playerFace").GetComponent<MeshRenderer>().enabled = true;
			congDialog.transform.FindChild("playerFace").GetComponent<tk2dSprite>().SetSprite("faceFinal"+GLOBAL.player1Face);
			congDialog.transform.FindChild("message").GetComponent<tk2dSprite>().SetSprite("Sorry Text");
			SoundManager.instance.StopAllSound();
			if (SoundManager.instance.isSoundOn) {
				GameObject.Find ("you lose 2").GetComponent<AudioSource> ().Play ();
			}
		} else {
			gameWon.SetActive (true);
			congDialog.transform.FindChild("playerFace").GetComponent<MeshRenderer>().enabled = true;
			congDialog.transform.FindChild("message").GetComponent<tk2dSprite>().SetSprite("Congratulations");
			congDialog.transform.FindChild("playerFace").GetComponent<tk2dSprite>().SetSprite("faceFinal"+GLOBAL.player2Face);
			BtnFinal.SetActive(true);
			congDialog.SetActive(true);
			isTutorial = true;
			SoundManager.instance.StopAllSound();
			if (SoundManager.instance.isSoundOn) {
				GameObject.Find("you win 3").GetComponent<AudioSource>().Play();
			}
		}
		iTween.MoveTo (gameWon.transform.FindChild("finalDialog").gameObject, iTween.Hash ("easetype", iTween.EaseType.easeInOutBack, "y", 0f, "time", 0.5f));
		if (!PlayerPrefsX.GetBool ("cts_unlock_remove_ads")) {
			GPA.Instance.ShowAd (2);
		}
	}

	/// <summary>
	/// Applies scale to both axes, then restarts itself in a new coroutine with a scale 0.05
	/// smaller while the applied value exceeds 1. Starting from 1.8, this takes about seventeen
	/// short steps down to roughly 1.
	/// </summary>
	IEnumerator playAniamtionOnBox (GameObject box, float scale)
	{
		yield return new WaitForSeconds (0.001f);
		Vector3 scaleBox = box.transform.localScale; // change the scale of the box one by one .
		scaleBox.x = scale;
		scaleBox.y = scale;
		box.transform.localScale = scaleBox;
		scale = scale - 0.05f;
		if (scaleBox.x > 1) { // scale the box till it's x and y reach one byy calling the coroutine.
			StartCoroutine (playAniamtionOnBox (box, scale));
		}
	}

	/// <summary>
	/// Flips isFirstPlayerTurn and shows the next player's turn badge and theme-coloured turn box.
	/// Handing the turn to the second player in single-player mode schedules the computer's move.
	/// </summary>
	public void setPlayerTurn ()
	{
		if (isFirstPlayerTurn) { 
			isFirstPlayerTurn = false; // change turn to another player.
			playerturn.SetActive (true);
			playerturn.GetComponent<tk2dSprite>().SetSprite("face"+GLOBAL.player2Face+"Turn");
			GameObject.Find("TurnBox").GetComponent<tk2dSprite>().SetSprite("red_turnbox_"+GLOBAL.selectedTheme);

			if(GLOBAL.isSinglePlayer){
				StartCoroutine(setSecondPlayerObject());
			}
		} else {
			isFirstPlayerTurn = true;
			playerturn.SetActive (true);
			playerturn.GetComponent<tk2dSprite>().SetSprite("face"+GLOBAL.player1Face+"Turn");
			GameObject.Find("TurnBox").GetComponent<tk2dSprite>().SetSprite("blue_turnbox_"+GLOBAL.selectedTheme);
		}
	}

	/// <summary>
	/// Waits 0.6 seconds. Unless RedEdge.isSquareComplete reports true, it has RedEdge place an
	/// edge starting from a random dot index from 0 to rowSize * colSize - 1, since the integer
	/// Range excludes its upper bound. Otherwise it tries again after another wait. The dot sound
	/// plays in either case.
	/// </summary>
	IEnumerator setSecondPlayerObject ()
	{
		yield return new WaitForSeconds (0.6f);
		RedEdge redEdge = new RedEdge ();
		if (!redEdge.isSquareComplete ()) {  // if square is not completed then add Edge to randomly selected dot 
			redEdge.setEdgeAtRandomlySelectedDot (UnityEngine.Random.Range (0, GLOBAL.rowSize * GLOBAL.colSize));
		} else {
			StartCoroutine (setSecondPlayerObject ());
		}
		if (SoundManager.instance.isSoundOn) {
			GameObject.Find("dot"+GLOBAL.selectedTheme).GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Locks board input and swaps the gameplay root for the tutorial panel; closeTutorialButton
	/// reverses both.
	/// </summary>
	void tutorialButton(){
		isTutorial = true;
		tutorial.SetActive (true);
		gamePlay.SetActive (false);
	}

	public void closeTutorialButton(){
		isTutorial = false;
		tutorial.SetActive (false);
		gamePlay.SetActive (true);
	}

	/// <summary>
	/// Opens an external page in the system browser through Application.OpenURL.
	/// </summary>
	void fbButton(){
		Application.OpenURL("https://www.facebook.com/examplestudio/");
	}

	/// <summary>
	/// Destroys every spawned edge, box, dot and background and empties their lists, so the next
	/// OnEnable builds a fresh board; dotArrayList itself is recreated there.
	/// </summary>
	public void OnDisable ()
	{
		isTutorial = false;
		removeObject (blueEdgeArray ); // remove all elements from the lists when the game is ended 
		removeObject (redEdgeArray );
		removeObject (blueBoxArray );
		removeObject (redBoxArray );
		removeObject (dotGameObjectArrayList );
		removeObject (boxBgArray );
	}

	/// <summary>
	/// Unity defers Destroy to the end of the frame, so the list is cleared on its own by
	/// RemoveRange(0, Count); an empty list passes through unchanged.
	/// </summary>
	public void removeObject (List<GameObject> array)
	{
		foreach (GameObject a in array) {
			Destroy (a);
		}
		array.RemoveRange (0, array.Count);
	}
}
