using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene named by its argument (Menu, Store or Level), then
/// runs the commands read from its input, one a line, in frames of 1/60 s.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length == 1 ? args[0] : string.Empty;
		if (scene == "Menu")
			Menu();
		else if (scene == "Store")
			Store();
		else if (scene == "Level")
			Level();
		else
		{
			Console.WriteLine("Usage: dotnet run --project example -- Menu|Store|Level");
			return 2;
		}
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
		return 0;
	}

	/// <summary>
	/// The main menu: one texture for each of MenuHandler's GUITexture fields, named after it and
	/// resting above the screen, where no tap reaches it, until its view tweens it in.
	/// </summary>
	public static void Menu()
	{
		MenuHandler menu = new GameObject("Menu").AddComponent<MenuHandler>();
		foreach (FieldInfo field in typeof(MenuHandler).GetFields().Where(f => f.FieldType == typeof(GUITexture)))
			field.SetValue(menu, Button(field.Name, 0.5f, 1.5f));
		menu.MyCamera = Place("MyCamera", 0f, 1f, -10f);
		menu.CamPosMain = Place("CamPosMain", 0f, 0f, -10f).transform;
		menu.CamPosSet = Place("CamPosSet", 20f, 0f, -10f).transform;
		menu.CamPosStore = Place("CamPosStore", -20f, 0f, -10f).transform;
	}

	/// <summary>The menu opened on its store view, as another scene asks for it.</summary>
	public static void Store()
	{
		MenuHandler.InitTween = "Store";
		Menu();
	}

	/// <summary>
	/// A level: the pause overlay and the HUD it hides, the player, a screaming creature 50 units
	/// from the player, and a patroller walking between two spots 4 units apart.
	/// </summary>
	public static void Level()
	{
		Application.loadedLevel = 1;
		Button("PauseHUD", 0.9f, 0.85f);
		Button("Navigation", 0.05f, 0.05f);
		Button("AttackButn", 0.85f, 0.05f);
		PauseGame pause = new GameObject("Pause").AddComponent<PauseGame>();
		pause.PauseBoard = Button("PauseBoard", 0.24f, 0.28f);
		pause.Resume = Button("Resume", 0.3f, 0.4f);
		pause.Restart = Button("Restart", 0.47f, 0.4f);
		pause.HomePause = Button("HomePause", 0.64f, 0.4f);
		new GameObject("HealthBarObjs");
		Place("Croc", 0f, 0f, 0f).tag = "Player";
		AutoCam.PlayerEnabled = true;
		GameObject shark = Place("Shark", 50f, 0f, 0f);
		shark.AddComponent<Animation>();
		shark.AddComponent<CharAnimationManager>();
		Patroll patroll = Place("Patroller", 0f, 0f, 10f).AddComponent<Patroll>();
		patroll.Pos1 = Place("Pos1", 0f, 0f, 10f).transform;
		patroll.Pos2 = Place("Pos2", 4f, 0f, 10f).transform;
	}

	/// <summary>
	/// Runs one command: tap NAME, tap X Y, wait SECONDS, put NAME X Y Z or show NAME.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject named = words.Length > 1 ? Named(words[1]) : null;
		float x, y, z;
		if (words.Length == 0)
			return;
		if (words.Length == 2 && words[0] == "tap" && named != null && named.guiTexture != null)
		{
			Rect rect = named.guiTexture.GetScreenRect();
			Tap(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		}
		else if (words.Length == 3 && words[0] == "tap" && Number(words[1], out x) && Number(words[2], out y))
			Tap(x, y);
		else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out x))
		{
			for (int frame = 0; frame < Math.Round(x * 60f); frame++)
				Engine.Frame(1f / 60f);
		}
		else if (words.Length == 5 && words[0] == "put" && named != null && Number(words[2], out x) && Number(words[3], out y) && Number(words[4], out z))
			named.transform.position = new Vector3(x, y, z);
		else if (words.Length == 2 && words[0] == "show" && named != null)
		{
			Vector3 position = named.transform.position;
			string shown = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.###}, {2:0.###}, {3:0.###}), active {4}", named.name, position.x, position.y, position.z, named.activeSelf);
			Console.WriteLine(named.guiTexture == null ? shown : shown + ", enabled " + named.guiTexture.enabled);
		}
		else
			Console.WriteLine("Unknown command or name: " + line);
	}

	/// <summary>Any object of the scene, an inactive one too.</summary>
	public static GameObject Named(string name)
	{
		return Engine.Objects.Find(o => o.name == name);
	}

	static void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Engine.Frame(1f / 60f);
	}

	static bool Number(string word, out float number)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	static GUITexture Button(string name, float x, float y)
	{
		return Place(name, x, y, 0f).AddComponent<GUITexture>();
	}
}
