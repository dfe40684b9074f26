using System;
using UnityEngine;
using Xunit;

// The scripts keep their settings in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with the statics that outlive a scene as a new player finds them, builds its
// scene as the example does and runs frames as the engine would.
public abstract class SceneTest
{
	protected const float Frame = 1 / 30f;

	protected SceneTest()
	{
		GUISettingss.selectionLevel = 1;
		GUISettingss.relaxMode = false;
		GUISettingss.xRated = false;
		GUISettingss.fasterRender = false;
		GUISettingss.showInstructions = true;
		GUISettingss.defaultLanguage = 0;
		GUISettingss.volumeFX = 1;
		GUISettingss.volumeBG = 0.5f;
		Instructions.showInst = false;
		GUIAbout.unlocked = false;
		GUIAbout.unibill = false;
		GUIAbout.koins = 0;
		PlayIntroSound.publmayorversion = PlayIntroSound.mayorversion;
		PlayIntroSound.mobile = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.loadedLevelName = null;
		Screen.width = 1280;
		Screen.height = 720;
		Input.axes.Clear();
		Input.joystickNames = new string[0];
		LanguageManager.LoadLanguage(0).MoveNext();
		UnityEngine.Random.InitState(7);
	}

	protected static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
			Engine.RunFrame(Frame);
	}

	// A game whose instructions a key has closed.
	protected static Scenes.GameScene Playing()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		Input.anyKeyDown = true;
		Engine.RunFrame(Frame);
		return scene;
	}

	protected static bool Drawn(string text)
	{
		return GUI.drawn.Exists(d => d.text == text);
	}
}
