// The short player that does Unity's part: it builds a scene (Scenes), then runs one frame for each
// command read from standard input, feeding the mouse and the touches from it.
using System;
using System.Globalization;
using StandIn;
using UnityEngine;

public static class Player
{
	public static int Main(string[] args)
	{
		GameObject receiver;
		try
		{
			receiver = Scenes.Build(args);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			Console.Error.WriteLine(Scenes.Usage);
			return 2;
		}
		string line;
		while ((line = Console.ReadLine()) != null) Run(receiver, line);
		for (int frames = 0; Engine.busy && frames < 10000; frames++) Engine.Frame();
		Show();
		return 0;
	}

	/// <summary>
	/// One command, one frame (wait: as many as its seconds take).
	/// </summary>
	public static void Run(GameObject receiver, string command)
	{
		string[] words = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "down":
				case "drag":
				case "up":
					Pointer(words[0], float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					return;
				case "wait":
					long frames = (long)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step);
					for (long i = 0; i < frames; i++) Frame();
					return;
				case "press":
					receiver.SendMessage(words[1]);
					Frame();
					return;
				case "show":
					Frame();
					Show();
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
		}
		Console.Error.WriteLine("not a command: " + command + " (down X Y, drag X Y, up X Y, wait S, press MESSAGE, show)");
	}

	static void Pointer(string action, float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.mouseDown = action == "down";
		Input.mouseHeld = action != "up";
		Input.mouseUp = action == "up";
		Input.touches.Clear();
		TouchPhase phase = action == "down" ? TouchPhase.Began : action == "drag" ? TouchPhase.Moved : TouchPhase.Ended;
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		Frame();
	}

	// A frame with no new press: a held touch stays still, an ended one is gone.
	static void Frame()
	{
		Engine.Frame();
		Input.mouseDown = Input.mouseUp = false;
		if (Input.touches.Count == 0) return;
		Touch touch = Input.touches[0];
		Input.touches.Clear();
		if (touch.phase == TouchPhase.Ended) return;
		touch.phase = TouchPhase.Stationary;
		Input.touches.Add(touch);
	}

	/// <summary>
	/// Each active object that draws: its name, position, sprite or text, and its rotation and scale
	/// where they are not the plain ones.
	/// </summary>
	public static void Show()
	{
		foreach (GameObject o in Engine.scene)
		{
			Renderer renderer = o.GetComponent<Renderer>();
			tk2dSprite sprite = o.GetComponent<tk2dSprite>();
			tk2dTextMesh textMesh = o.GetComponent<tk2dTextMesh>();
			UnityEngine.UI.Text text = o.GetComponent<UnityEngine.UI.Text>();
			if (!o.activeInHierarchy || (renderer != null && !renderer.enabled)) continue;
			if (renderer == null && sprite == null && textMesh == null && text == null) continue;
			string line = o.name + " " + Format(o.transform.position);
			if (sprite != null && sprite.spriteName != null) line += " sprite " + sprite.spriteName;
			if (textMesh != null || text != null) line += " text \"" + (textMesh != null ? textMesh.text : text.text) + "\"";
			string rotation = Format(o.transform.eulerAngles), scale = Format(o.transform.localScale);
			if (rotation != "(0, 0, 0)") line += " rotation " + rotation;
			if (scale != "(1, 1, 1)") line += " scale " + scale;
			Console.WriteLine(line);
		}
	}

	static string Format(Vector3 v)
	{
		return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
	}

	static string Format(float f)
	{
		double rounded = Math.Round(f, 2) + 0.0;
		return (rounded == 360.0 ? 0.0 : rounded).ToString("0.##", CultureInfo.InvariantCulture);
	}
}
