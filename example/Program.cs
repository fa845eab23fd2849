// The host: plays Unity's part, laying out the scene and feeding it the mouse.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main() => Run(Console.In);

	/// <summary>
	/// Every object gets an AudioSource with a clip of its own name and a sprite animation; only
	/// objects hit by clicks or drops get a collider.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null, bool collider = false) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent ? parent.transform : null;
		g.AddComponent<AudioSource>().clip = new AudioClip(name);
		g.AddComponent<exSpriteAnimation>();
		if (collider) g.AddComponent<Collider>();
		return g;
	}

	public static void Run(TextReader moves) {
		Engine.Clear();
		// Placed at the origin, the camera maps the screen centre 512 384 to world 0 0, at 10/768
		// units per pixel.
		Make("Camera", 0, 0).AddComponent<Camera>();
		var washer = Make("Washer", 0, 0, null, true);
		var helper = Make("Helper", -5, 3);
		helper.AddComponent<Helper>();
		var script = washer.AddComponent<Washer>();
		script.helper = helper;
		script.ClipClose = new AudioClip("Close");
		script.ClipOpen = new AudioClip("Open");
		script.ClipButton = new AudioClip("Button");
		var clothWashing = Make("ClothWashing", 0, 0, washer);
		clothWashing.AddComponent<Animation>().events.Add("PlaySound");
		clothWashing.AddComponent<WasherSound>();
		Make("PowerButton", 1.5f, 1.5f, washer, true).AddComponent<Animator>().events.Add("HelperMoveBack");
		Make("Door", 0, 0, washer);
		var timer = Make("Timer", -1.5f, 1.5f, washer).AddComponent<Animator>();
		// The timer's events fire 90 frames after it runs: StopWash, then Open.
		timer.length = 9;
		timer.events.AddRange(new[] { "StopWash", "Open" });
		Make("WashingPowder", 4, -3, null, true).AddComponent<PowderBox>().washer = washer;
		var scoop = Make("Scoop", 5.5f, -1, null, true);
		scoop.AddComponent<Animation>();
		scoop.AddComponent<WashPowder>().audioClip = new AudioClip("Pour");
		Make("Powder", 5.5f, -1, scoop);
		// These are x, y pairs: Cloth0 starts at -5 -1 and Cloth3 at -3 -1.
		float[] places = { -5, -1, -5, -3, -3, -3, -3, -1 };
		for (int i = 0; i < 4; i++)
			Make("Cloth" + i, places[2 * i], places[2 * i + 1], null, true).AddComponent<ClothTouch>().washer = washer;

		// held carries over from line to line: release lets go, wait keeps everything as it is,
		// and any other word holds the button at the given pixel.
		bool held = false;
		for (string line; (line = moves.ReadLine()) != null;) {
			var move = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (move.Length == 0) continue;
			if (move[0] == "release") held = false;
			else if (move[0] != "wait") {
				held = true;
				Input.mousePosition = new Vector3(float.Parse(move[1]), float.Parse(move[2]), 0);
			}
			// wait N runs round(N*10) frames of 0.1 s each, and every other line runs one frame,
			// so a press gives the button-down frame and a release the button-up one.
			for (int i = move[0] == "wait" ? (int)Math.Round(float.Parse(move[1]) * 10) : 1; i > 0; i--) {
				Input.SetButton(held);
				Engine.Frame();
			}
		}
		// The final dump lists every object in creation order, with its name, active flag and
		// position.
		foreach (var g in GameObject.all) Console.WriteLine($"{g.name} {g.activeSelf} {g.transform.position}");
	}
}
