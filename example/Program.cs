// Plays the engine's part: lays out the level-select scene, starts LavelController, then feeds it one
// frame of input per line of standard input and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// A fresh scene: cards 5.5 apart in a row with their labels under them, the buttons above and below.
	public static LavelController LoadScene()
	{
		GameObject.scene.Clear();
		Application.loadedLevelName = null;
		Application.quitCalled = false;
		for (int n = 1; n <= 5; n++) {
			Place("Lavel-" + n, (n - 1) * 5.5f, 0);
			Place("Lavel-" + n + n, (n - 1) * 5.5f, -3);
		}
		Place("Left", 0, -6);
		Place("Right", 22, -6);
		Place("Sound", 0, 3);
		Place("Help", 5.5f, 3);
		Place("Exit", 11, 3);
		return new LavelController { sound_on = new Texture("sound_on"), sound_off = new Texture("sound_off") };
	}

	static void Place(string name, float x, float y)
	{
		Transform transform = new GameObject(name).transform;
		transform.position = new Vector3(x, y, 0);
		transform.localScale = new Vector3(5, 2, 1);
	}

	// Sets the input of one frame from a line: "click X Y", "touch X Y", or empty for none.
	public static void Frame(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.touches = new Touch[0];
		Input.mouseButtonUp = -1;
		if (words.Length == 0) {
			return;
		}
		Vector3 point = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
		if (words[0] == "touch") {
			Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = point } };
		}
		else if (words[0] == "click") {
			Input.mouseButtonUp = 0;
			Input.mousePosition = point;
		}
	}

	static void Show()
	{
		foreach (GameObject o in GameObject.scene) {
			Material material = o.renderer.material;
			Console.WriteLine($"{o.name} at {o.transform.position} colour {material.color} texture {material.GetTexture("_MainTex")?.name ?? "none"}");
		}
	}

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		LavelController menu = LoadScene();
		menu.Start();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Frame(line);
			menu.Update();
			if (Application.loadedLevelName != null) {
				Console.WriteLine($"Loaded scene {Application.loadedLevelName}, level_no {PlayerPrefs.GetInt("level_no")}");
				return;
			}
			if (Application.quitCalled) {
				Console.WriteLine("Quit");
				return;
			}
			Show();
		}
	}
}
