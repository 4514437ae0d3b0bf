using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene, with timeScale 1, a 1280 x 800 screen and the game's static
/// flags as they start, builds its scene with the example's builders and runs the example's commands.
/// </summary>
public abstract class SceneTest
{
	readonly StringWriter printed = new StringWriter();

	protected SceneTest()
	{
		Engine.Clear();
		Time.timeScale = 1f;
		Screen.width = 1280;
		Screen.height = 800;
		AutoCam.PlayerEnabled = false;
		GameManager.LevelCompleted = false;
		MenuHandler.InitTween = string.Empty;
		Console.SetOut(printed);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	protected static GameObject Named(string name)
	{
		return Program.Named(name);
	}

	/// <summary>What the stand-ins printed since the last call.</summary>
	protected string Printed()
	{
		string text = printed.ToString();
		printed.GetStringBuilder().Clear();
		return text;
	}

	protected int PrintedCount(string line)
	{
		return Regex.Matches(Printed(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}

	protected static void AssertAt(string name, float x, float y)
	{
		Vector3 position = Named(name).transform.position;
		Assert.True(position == new Vector3(x, y, 0f), name + " at " + position.x + ", " + position.y);
	}
}
