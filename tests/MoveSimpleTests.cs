/*
 * Presses a target through the player and expects each hit to move it 3 units along its forward
 * and then turn it 10 degrees about y. A miss leaves it in place, and on a phone only a touch's
 * Began frame counts.
 */
using System;
using UnityEngine;
using Xunit;

public class MoveSimpleTests
{
	[Fact]
	public void EachHitMovesAlongTheTurnedForwardAndAMissStays()
	{
		GameObject target = Scenes.Build("target");
		string output = Play.Output(() =>
		{
			Player.Run(target, "down 10 10");
			Player.Run(target, "up 10 10");
			Player.Run(target, "down 10.2 10");
		});
		Assert.Equal(2, Play.Count(output, "Moving the target"));
		Vector3 position = target.transform.position;
		// The first hit moves z to 3 and the second moves 3 along 10 degrees, giving x = 10 + 3
		// sin 10 and z = 3 + 3 cos 10.
		Assert.Equal(10f + 3f * (float)Math.Sin(Math.PI / 18), position.x, 3);
		Assert.Equal(3f + 3f * (float)Math.Cos(Math.PI / 18), position.z, 3);
		Assert.Equal(20f, target.transform.eulerAngles.y, 3);

		string miss = Play.Output(() => Player.Run(target, "down 15 15"));
		Assert.Equal(Environment.NewLine, miss);
		Assert.Equal(position.x, target.transform.position.x);
		Assert.Equal(position.z, target.transform.position.z);
	}

	[Fact]
	public void OnAPhoneOnlyTheFrameATouchBeginsCounts()
	{
		GameObject target = Scenes.Build("target", "--iphone");
		Player.Run(target, "down 10 10");
		Player.Run(target, "drag 10 10");
		Player.Run(target, "wait 0.1");
		Assert.Equal(3f, target.transform.position.z, 3);
	}
}
