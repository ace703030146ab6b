// The start: does the host's part for the game's scripts on the engine stand-in. It builds the
// scenes "Title" and "Game", then runs a frame for each typed line and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.scenes["Title"] = Title;
		Host.scenes["Game"] = Game;
	}

	public static GameObject Root(string name)
	{
		GameObject o = new GameObject(name);
		Host.scene.Add(o);
		return o;
	}

	static T Text<T>(string name) where T : Component, new()
	{
		GameObject o = Root(name);
		o.AddComponent<GUIText>();
		return o.AddComponent<T>();
	}

	public static void Title()
	{
		Root("Title").AddComponent<Title>();
	}

	public static void Game()
	{
		// The cell's prefab, outside the scene; the explosion and the sounds are blank placeholders.
		GameObject button = new GameObject("Button"), text = new GameObject("Text");
		button.AddComponent<Renderer>();
		button.AddComponent<Click>().explosion = new GameObject("Explosion");
		text.AddComponent<Renderer>();
		text.AddComponent<TextMesh>();
		text.transform.parent = button.transform;
		Root("Wall").AddComponent<BtnSpawn>().Button_prefab = button;
		End end = Text<End>("End");
		end.gameObject.AddComponent<AudioSource>();
		end.clear_audio = new AudioClip { name = "clear" };
		end.time_audio = new AudioClip { name = "time over" };
		Text<Map>("Map");
		Text<MineCount>("MineCount");
		Text<OpenCount>("OpenCount");
	}
}

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Title");
		Console.WriteLine(Host.Frame(0));
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Trim().Split(' ', 2);
			string[] cell = words.Length < 2 ? new string[0] : words[1].Split(' ');
			int column = 0, row = 0;
			float seconds = 0;
			if ((words[0] == "over" || words[0] == "left" || words[0] == "right") && cell.Length == 2
				&& int.TryParse(cell[0], out column) && int.TryParse(cell[1], out row))
			{
				Host.column = column;
				Host.row = row;
				Host.buttons[0] = words[0] == "left";
				Host.buttons[1] = words[0] == "right";
			}
			else if (words[0] == "press" && words.Length == 2)
				Host.pressed = words[1];
			else if (words[0] != "wait" || cell.Length != 1 || !float.TryParse(cell[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Console.WriteLine("commands: over C R, left C R, right C R, wait S, press LABEL");
				continue;
			}
			Console.WriteLine(Host.Frame(seconds));
		}
	}
}
