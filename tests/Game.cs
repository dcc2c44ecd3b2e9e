using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Plays the example's scenes through the stand-in's frame loop with the example's own commands.</summary>
static class Game
{
	public static readonly List<string> Lines = new List<string>();

	static Game()
	{
		Scenes.Register();
		Host.Output = Lines.Add;
	}

	public static void Load(int scene, int width = 1280, int height = 800)
	{
		Screen.width = width;
		Screen.height = height;
		Time.timeScale = 1;
		Host.StreamProgress = 1;
		Host.SetButton("Jump", false);
		Lines.Clear();
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>Commands as the example reads them: tap, hold, drag, wait, car.</summary>
	public static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Run(command.Split(' '));
	}

	public static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);

	public static T Get<T>(string name) where T : Component => (T)Obj(name).GetComponent(typeof(T));
}
