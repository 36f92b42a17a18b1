/*
 * Plays the dots-and-boxes board through the player, and through GamePlay, Dot and Edge directly.
 * Play.Edge turns a dot's column and row into a press 5 units apart across and 3.1 down, nudged
 * half a unit toward the named side. The tests expect a closed box to score and keep the turn, and
 * an already drawn or off-board edge to change nothing. They also expect the result dialog to pick
 * its message, face, sound and ad from the two counters.
 */
using UnityEngine;
using Xunit;

public class BoardTests
{
	[Fact]
	public void TwoPlayersCountBoxesKeepTurnsAndEndInTheResult()
	{
		GameObject board = Scenes.Build("board", "--player1", "Ann", "--player2", "Bob");
		// Blue moves first, so this edge is blue and the turn passes to red.
		Play.Edge(board, 0, 0, "right");
		Assert.Equal("red_turnbox_1", Play.Sprite("TurnBox"));
		// Dot (0,0) has no top neighbour and its right is already drawn, so neither press counts;
		// red keeps the turn and only one blue edge exists.
		Play.Edge(board, 0, 0, "top");
		Play.Edge(board, 0, 0, "right");
		Assert.Single(Play.Named("blueEdge1(Clone)"));
		Play.Edge(board, 0, 0, "bottom");
		Play.Edge(board, 0, 1, "right");
		// Red's edge is the fourth side of the box between dots (0,0) and (1,1), so red scores and
		// keeps the turn.
		Play.Edge(board, 1, 0, "bottom");
		Assert.Equal("1", Play.Text("RedPlrCounter"));
		Assert.Equal("red_turnbox_1", Play.Sprite("TurnBox"));
		Play.Edge(board, 0, 1, "bottom");
		Play.Edge(board, 1, 1, "bottom");
		Play.Edge(board, 5, 5, "right");
		// Turns alternate until blue's edge closes the box between rows 1 and 2 of the first two
		// columns.
		Play.Edge(board, 0, 2, "right");
		Assert.Equal("1", Play.Text("BluePlrCounter"));
		Assert.Equal("blue_turnbox_1", Play.Sprite("TurnBox"));
		// Edges drawn downward are expected turned 90 degrees about z, and sideways edges
		// stretched to 1.42 along x.
		Assert.Equal(90f, Play.Named("redEdge1(Clone)")[0].transform.eulerAngles.z, 2);
		Assert.Equal(1.42f, Play.Named("blueEdge1(Clone)")[0].transform.localScale.x);

		// Pressing the right and bottom of every dot in the 7 by 7 grid draws each remaining edge,
		// and presses off the board or on drawn edges count for nothing, so all 36 boxes end up
		// owned.
		for (int column = 0; column < 7; column++)
		{
			for (int row = 0; row < 7; row++)
			{
				Play.Edge(board, column, row, "right");
				Play.Edge(board, column, row, "bottom");
			}
		}
		// The wait lets the final dialog finish its move to y 0.
		Player.Run(board, "wait 1");
		int blue = int.Parse(Play.Text("BluePlrCounter")), red = int.Parse(Play.Text("RedPlrCounter"));
		Assert.Equal(36, blue + red);
		Assert.Equal(blue == red ? "GameDraw" : "Congratulations", Play.Sprite("message"));
		Assert.Equal(0f, GameObject.Find("finalDialog").transform.position.y, 3);
	}

	[Theory]
	[InlineData(18, 18, false, false, "GameDraw", null, "game draw")]
	[InlineData(19, 17, false, false, "Congratulations", "faceFinal1", "you win 3")]
	[InlineData(17, 19, false, true, "Congratulations", "faceFinal2", "you win 3")]
	[InlineData(17, 19, true, false, "Sorry Text", "faceFinal1", "you lose 2")]
	public void ResultDialogShowsTheWinnerAndAnAdUnlessRemoved(int blue, int red, bool single, bool removeAds, string message, string face, string sound)
	{
		GameObject board = Scenes.Build(single ? new[] { "board", "--single" } : new[] { "board" });
		if (removeAds)
		{
			PlayerPrefs.SetInt("cts_unlock_remove_ads", 1);
		}
		GamePlay game = board.GetComponent<GamePlay>();
		string output = Play.Output(() =>
		{
			// The counters are set straight through GamePlay: blue's boxes first, then
			// setPlayerTurn hands the turn to red for its boxes.
			for (int i = 0; i < blue; i++) game.setBoxCounter();
			game.setPlayerTurn();
			for (int i = 0; i < red; i++) game.setBoxCounter();
			Player.Run(board, "wait 1");
		});
		Assert.Equal(message, Play.Sprite("message"));
		// A draw keeps the face hidden; otherwise faceFinal1 shows for a blue win or a
		// single-player loss, and faceFinal2 for a red win.
		Assert.Equal(face != null, GameObject.Find("playerFace").GetComponent<MeshRenderer>().enabled);
		if (face != null)
		{
			Assert.Equal(face, Play.Sprite("playerFace"));
		}
		Assert.Contains("sound: " + sound, output);
		Assert.Equal(removeAds ? 0 : 1, Play.Count(output, "Ogury shows its interstitial"));
	}

	[Fact]
	public void DotsCloseTheirBorderSidesAndFindNeighboursColumnByColumn()
	{
		Dot corner = new Dot(), last = new Dot(), inner = new Dot();
		corner.setDotInitialInfo(0, 0);
		last.setDotInitialInfo(6, 6);
		inner.setDotInitialInfo(2, 1);
		Assert.Equal(new[] { false, true, false, true }, Sides(corner));
		Assert.Equal(2, corner.remainingEdges);
		Assert.False(corner.isNearDotPresent(ALIGNMENT.TOP));
		Assert.Equal(new[] { true, false, true, false }, Sides(last));
		Assert.False(last.isNearDotPresent(ALIGNMENT.RIGHT));
		Assert.Equal(new[] { true, true, true, true }, Sides(inner));
		// Neighbour offsets of -7, 7, -1 and 1 mean dots are indexed column by column, seven to a
		// column: dot (2,1) is 2 * 7 + 1 = 15.
		Assert.Equal(new[] { -7, 7, -1, 1 }, new[] { inner.getCorrespondingDotIndex(ALIGNMENT.LEFT), inner.getCorrespondingDotIndex(ALIGNMENT.RIGHT), inner.getCorrespondingDotIndex(ALIGNMENT.TOP), inner.getCorrespondingDotIndex(ALIGNMENT.BOTTOM) });
		// Filling the side that matches TOP closes this dot's BOTTOM, the side facing its
		// neighbour's top.
		inner.fillCorrespondingDotSide(ALIGNMENT.TOP);
		Assert.Equal(new[] { true, true, true, false }, Sides(inner));
	}

	static bool[] Sides(Dot dot)
	{
		return new[] { dot.isBlankSideInDot(ALIGNMENT.LEFT), dot.isBlankSideInDot(ALIGNMENT.RIGHT), dot.isBlankSideInDot(ALIGNMENT.TOP), dot.isBlankSideInDot(ALIGNMENT.BOTTOM) };
	}

	[Theory]
	[InlineData(0f, 0.5f, ALIGNMENT.TOP)]
	[InlineData(0f, -0.5f, ALIGNMENT.BOTTOM)]
	[InlineData(-0.5f, 0.2f, ALIGNMENT.LEFT)]
	[InlineData(0.5f, -0.2f, ALIGNMENT.RIGHT)]
	[InlineData(0.5f, 0.5f, ALIGNMENT.TOP)]
	public void APressFallsOnTheSideOfTheDotThatItIsNearest(float x, float y, ALIGNMENT side)
	{
		// The press starts at dot (5, 25) and ends at the second point; the larger offset picks
		// the side, and an equal pull up and right gives TOP.
		Assert.Equal(side, new Edge().getDotEdgeAlign(new Vector3(5f, 25f, -1f), new Vector3(5f + x, 25f + y, -10f)));
	}
}
