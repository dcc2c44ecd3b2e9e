// The example: does the engine's part for the game's scripts. It builds the scenes, loads scene 0, then
// reads one command a line from standard input and turns it into frames and touches (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Host.Load runs the builder registered for the index, so Register must come first.
		Scenes.Register();
		Host.Load(0);
		string line;
		// The loop ends when input closes; runs of spaces collapse, and a blank line runs nothing.
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Run(words);
			}
			catch (Exception e)
			{
				// A bad number, missing word or unknown command is printed and the next line is
				// read; frames already run by that command stay run.
				Console.WriteLine("? " + line + ": " + e.Message);
			}
		}
	}

	static float F(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	public static void Run(string[] w)
	{
		switch (w[0])
		{
			case "tap":
				// Two numbers give a screen point in pixels, one word an object: tap accept in the
				// menu lands at (896, 160).
				Press(w.Length == 3 ? new Vector2(F(w[1]), F(w[2])) : Point(w[1]), 0);
				break;
			case "hold":
				Press(Point(w[1]), int.Parse(w[2]));
				break;
			case "drag":
				float x1 = F(w[1]), y1 = F(w[2]), x2 = F(w[3]), y2 = F(w[4]);
				int n = int.Parse(w[5]);
				// drag 0 0 100 0 4 runs six frames: Began at x 0, Moved at 25, 50, 75 and 100,
				// then Ended at 100; 0 steps gives only Began and Ended.
				Touch(new Vector2(x1, y1), TouchPhase.Began);
				for (var i = 1; i <= n; i++)
					Touch(new Vector2(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n), TouchPhase.Moved);
				Touch(new Vector2(x2, y2), TouchPhase.Ended);
				break;
			case "key":
				Host.SetButton(w[1], true);
				Frames(int.Parse(w[2]));
				Host.SetButton(w[1], false);
				break;
			case "wait":
				// Frames are 0.02 seconds each, so wait 0.5 runs 25 frames.
				Frames((int)Math.Round(F(w[1]) / 0.02f));
				break;
			case "car":
				var car = GameObject.Find("Player_car").transform;
				car.position = new Vector3(F(w[1]), car.position.y, F(w[2]));
				break;
			case "look":
				Look();
				break;
			default:
				throw new ArgumentException("unknown command");
		}
	}

	static void Frames(int count)
	{
		for (var i = 0; i < count; i++)
			Host.Frame();
	}

	public static void Touch(Vector2 position, TouchPhase phase)
	{
		// Finger 0 also drives the mouse, so OnMouseDown and OnMouseUp follow it; the touch is
		// cleared when the frame ends.
		Host.SetTouches(new Touch(0, position, phase));
		Host.Frame();
	}

	/// <summary>A finger down for a frame, held for more, then up.</summary>
	static void Press(Vector2 position, int held)
	{
		// hold accept 3 runs five frames, Began, three Stationary and Ended; a tap holds 0 and
		// takes two.
		Touch(position, TouchPhase.Began);
		for (var i = 0; i < held; i++)
			Touch(position, TouchPhase.Stationary);
		Touch(position, TouchPhase.Ended);
	}

	/// <summary>The centre of an active GUITexture, or of a collider seen through the scene's orthographic camera.</summary>
	public static Vector2 Point(string name)
	{
		var o = GameObject.Find(name) ?? throw new ArgumentException("no active " + name);
		var gui = (GUITexture)o.GetComponent(typeof(GUITexture));
		if (gui != null)
		{
			var r = gui.GetScreenRect();
			return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}
		var box = (Collider)o.GetComponent(typeof(Collider)) ?? throw new ArgumentException(name + " can't be touched");
		// The first active orthographic camera is used: in a level only Lever_Camera is one, so
		// ForwardFull at (103, 3.5) maps to (880, 680); with none, First throws.
		var eye = Host.Objects.Where(c => c.activeInHierarchy && c.camera != null).Select(c => c.camera).First(c => c.orthographic);
		return eye.WorldToScreenPoint(o.transform.position + box.center);
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (var o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			var t = o.transform;
			var gui = (GUITexture)o.GetComponent(typeof(GUITexture));
			if (gui != null && gui.enabled)
				Console.WriteLine($"gui {o.name} {gui.texture} {gui.GetScreenRect()}");
			if (o.camera != null && o.camera.enabled)
				Console.WriteLine($"camera {o.name} {t.position} {t.rotation.eulerAngles}");
			if (o.renderer != null)
				Console.WriteLine($"renderer {o.name} {o.renderer.material.mainTexture} {t.position} {t.rotation.eulerAngles}");
			if (o.GetComponent(typeof(TextMesh)) is TextMesh text)
				Console.WriteLine($"text {o.name} {text.text}");
			foreach (AudioSource sound in o.GetComponents(typeof(AudioSource)))
				if (sound.isPlaying)
					Console.WriteLine($"playing {sound.clip} {sound.volume:0.##}");
		}
		Console.WriteLine("Level " + PlayerPrefs.GetInt("Level"));
	}
}
