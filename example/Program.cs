/*
 * Runs one scene picked by the first argument (Game when none is given) by stepping the engine at
 * 30 frames a second, acting as the player and printing what changed. Intro watches the first logo
 * cube's body to tell when the logo falls and reports the camera every half second. Settings
 * prints the drawn controls, clicks three of them and prints them again. Game holds a key down,
 * runs for up to three minutes and reports each change, stopping when a level load is asked for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The program's start: it does the engine's part for one scene, runs its frames, gives the input
// that a player would and prints what the scripts did.
public static class Program
{
	/// <summary>
	/// One frame in seconds, so Intro's 180 frames last 6 s and Game's 5400 frames last 180 s.
	/// </summary>
	const float Frame = 1 / 30f;

	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "Game";
		if (scene == "Intro")
			Intro();
		else if (scene == "Settings")
			Settings();
		else if (scene == "Game")
			Game();
		else
		{
			Console.WriteLine("Scenes: Intro, Settings, Game");
			// An unknown scene name gives exit code 1, and a scene that runs gives 0.
			return 1;
		}
		return 0;
	}

	static void Intro()
	{
		RandomCamera randomCamera = Scenes.Intro();
		Rigidbody cube = randomCamera.cubes.GetChild(0).GetComponent<Rigidbody>();
		bool falling = false;
		for (int frame = 1; frame <= 180; frame++)
		{
			Engine.RunFrame(Frame);
			// The stub's Rigidbody starts kinematic, so the first frame where it is not marks the
			// fall, and the flag prints it once.
			if (!cube.isKinematic && !falling)
			{
				falling = true;
				Console.WriteLine(Time.time.ToString("0.0") + " s: the logo cubes and letters fall");
			}
			// Every 15 frames at 1/30 s is every 0.5 s.
			if (frame % 15 == 0)
				Console.WriteLine(Time.time.ToString("0.0") + " s: camera at " + randomCamera.transform.position);
		}
	}

	static void PrintScreen()
	{
		foreach (GUI.Drawn drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
	}

	static void Settings()
	{
		Scenes.Settings();
		// This frame lets OnGUI fill GUI.drawn before the first print and the first Find.
		Engine.RunFrame(Frame);
		Console.WriteLine("The settings screen:");
		PrintScreen();
		// Each Click runs its own frame, so each lookup searches the controls drawn after the
		// click before it.
		Scenes.Click(GUI.drawn.Find(d => d.text == "Advanced"));
		Scenes.Click(GUI.drawn.Find(d => d.text == "Relax Mode"));
		Scenes.Click(GUI.drawn.FindAll(d => d.kind == "Grid" && d.text == "")[1]);
		Engine.RunFrame(Frame);
		Console.WriteLine("After a click on Advanced, Relax Mode and the second flag:");
		PrintScreen();
	}

	static void Game()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		Console.WriteLine("The instructions show: " + Instructions.showInst);
		Input.anyKeyDown = true;
		dayTime phase = scene.day.dayTimeHour;
		GameDifficulty difficulty = GameInfo.difficulty;
		List<Transform> known = new List<Transform>();
		// This first call records what already exists, so the loop prints only pieces spawned
		// later.
		Spawned(scene, known);
		for (int frame = 0; frame < 3 * 60 * 30; frame++)
		{
			// Read before the frame, so the close shows up in the frame where it happens.
			bool showing = Instructions.showInst;
			Engine.RunFrame(Frame);
			string at = Time.time.ToString("0.0") + " s: ";
			if (showing && !Instructions.showInst)
				Console.WriteLine(at + "the instructions close and the song starts");
			if (scene.day.dayTimeHour != phase)
				Console.WriteLine(at + "the day turns to " + (phase = scene.day.dayTimeHour));
			if (GameInfo.difficulty != difficulty)
				Console.WriteLine(at + "a checkpoint raises the difficulty to " + (difficulty = GameInfo.difficulty));
			foreach (Transform piece in Spawned(scene, known))
				Console.WriteLine(at + "spawned " + piece.name);
			if (Application.loadedLevelName != null)
			{
				Console.WriteLine(at + "the trial sends the game to the " + Application.loadedLevelName + " scene");
				return;
			}
		}
	}

	// What the spawner has put on the sea or under the animals' centre since the last look.
	static List<Transform> Spawned(Scenes.GameScene scene, List<Transform> known)
	{
		List<Transform> spawned = new List<Transform>();
		// Only direct children of the sea and of the animals' centre count, and the known list
		// grows on every call.
		foreach (Transform holder in new Transform[] { scene.sea.transform, scene.spawner.animalCOG })
			foreach (Transform piece in holder)
				if (!known.Contains(piece))
					spawned.Add(piece);
		known.AddRange(spawned);
		return spawned;
	}
}
