using System;
using System.IO;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player's scenes as a user would, and reads what they show.
/// </summary>
static class Play
{
	public static string Output(Action act)
	{
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(screen);
		}
		return output.ToString();
	}

	public static int Count(string output, string line)
	{
		return output.Split('\n').Count(l => l.Trim() == line);
	}

	/// <summary>
	/// Presses dot (column, row) of the board toward one of its sides and lets go there.
	/// </summary>
	public static void Edge(GameObject board, int column, int row, string side)
	{
		float x = 5 + 5 * column + (side == "right" ? 0.5f : side == "left" ? -0.5f : 0f);
		float y = 25 - 3.1f * row + (side == "top" ? 0.5f : side == "bottom" ? -0.5f : 0f);
		Player.Run(board, "down " + x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture));
		Player.Run(board, "up " + x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture));
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
	}

	public static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dSprite>().spriteName;
	}

	public static GameObject[] Named(string name)
	{
		return StandIn.Engine.scene.Where(o => o.name == name).ToArray();
	}
}
