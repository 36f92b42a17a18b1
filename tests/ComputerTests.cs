/*
 * Runs a single-player board where the computer plays red. Red answers each blue move between 0.5
 * and 0.7 seconds later, and when a box is left with three sides drawn, red closes it, scores and
 * moves again.
 */
using UnityEngine;
using Xunit;

public class ComputerTests
{
	[Fact]
	public void RedAnswersEachMoveAndTakesTheBoxThatIsOffered()
	{
		GameObject board = Scenes.Build("board", "--single");
		Play.Edge(board, 0, 0, "right");
		Player.Run(board, "wait 0.5");
		Assert.Empty(Play.Named("redEdge1(Clone)"));
		Player.Run(board, "wait 0.2");
		Assert.Single(Play.Named("redEdge1(Clone)"));
		Assert.Equal("blue_turnbox_1", Play.Sprite("TurnBox"));

		Play.Edge(board, 0, 0, "bottom");
		Player.Run(board, "wait 1");
		Play.Edge(board, 0, 1, "right");
		Player.Run(board, "wait 3");
		Assert.Equal("1", Play.Text("RedPlrCounter"));
		Assert.Equal("0", Play.Text("BluePlrCounter"));
		// The red box marker is expected inside the first box, between dots (0,0) and (1,1).
		Vector3 box = Play.Named("face2Box(Clone)")[0].transform.position;
		Assert.InRange(box.x, 5f, 10f);
		Assert.InRange(box.y, 21.9f, 25f);
		Assert.Equal(4, Play.Named("redEdge1(Clone)").Length);
		Assert.Equal("blue_turnbox_1", Play.Sprite("TurnBox"));
	}
}
