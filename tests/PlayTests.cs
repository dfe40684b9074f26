/*
 * Runs whole game scenes to check the start of play, the music, swipes on a touch platform, the
 * shell helper and the locked-game path. The instructions hold back both the heads-up display and
 * the song until a key is pressed. StartSongs and EndSong play or stop the camera's music and the
 * song's voice together. A counted move in a locked game with no coins leads to the About scene,
 * unless the coin register cannot be reached.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void InstructionsShowUntilAKeyThenTheHudAndTheSongStartOnce()
	{
		Scenes.GameScene scene = Scenes.Game();
		Animation song = scene.song.GetComponent<Animation>();
		Engine.RunFrame(Frame);
		Assert.True(Drawn("Instructions") && Drawn("Eat fish to keep up your energy."));
		Assert.False(song.isPlaying || scene.hud.energyBar.gameObject.activeSelf);

		Input.anyKeyDown = true;
		// One second is 30 frames, so the voice clip has played for about a second.
		Run(1);
		Assert.False(Drawn("Instructions") || Instructions.showInst);
		Assert.True(scene.hud.energyBar.gameObject.activeSelf);
		Assert.Equal(1, song["Song Voice"].time, 1);

		// With the instruction setting off, a new game starts the song and the display on its
		// first frame.
		GUISettingss.showInstructions = false;
		scene = Scenes.Game();
		Engine.RunFrame(Frame);
		Assert.False(Drawn("Instructions"));
		Assert.True(scene.song.GetComponent<Animation>().isPlaying && scene.hud.energyBar.gameObject.activeSelf);
	}

	[Fact]
	public void SongsPlayAtHalfTheMusicVolumeWhileAliveAndStopForTheInstructions()
	{
		Scenes.GameScene scene = Playing();
		AudioSource music = scene.camera.GetComponent<AudioSource>();
		AudioSource voice = scene.song.GetComponent<AudioSource>();
		scene.song.gameObject.SendMessage("StartSongs");
		Assert.True(music.isPlaying && voice.isPlaying);
		// The music volume of 0.5 is halved to 0.25 for both sources.
		Assert.Equal(0.25f, music.volume);
		Assert.Equal(0.25f, voice.volume);
		scene.song.gameObject.SendMessage("EndSong");
		Assert.False(music.isPlaying || voice.isPlaying);

		Instructions.showInst = true;
		scene.song.gameObject.SendMessage("StartSongs");
		Assert.False(music.isPlaying || voice.isPlaying || scene.song.GetComponent<Animation>().isPlaying);
		Instructions.showInst = false;
		// With no lives left, StartSongs does not start the music again.
		PlayerController.rustyLives = 0;
		scene.song.gameObject.SendMessage("StartSongs");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void SwipeOverEightyPixelsSetsItsDirectionForOneFrameOncePerTouch()
	{
		Application.platform = RuntimePlatform.Android;
		Engine.NewScene();
		Scenes.Make("Swipe").AddComponent<SwipeControl>();
		Engine.RunFrame(Frame);
		// Offsets from x 500: a touch begins, moves 79, 81 and 200 pixels left, then a new touch
		// begins and moves 90 right. Only the 81 reports left, because the 200 belongs to the same
		// touch.
		int[] moves = { 0, -79, -81, -200, 0, 90 };
		bool[] left = new bool[moves.Length];
		for (int i = 0; i < moves.Length; i++)
		{
			Input.touches = new[] { new Touch { phase = moves[i] == 0 ? TouchPhase.Began : TouchPhase.Moved, position = new Vector2(500 + moves[i], 300) } };
			Engine.RunFrame(Frame);
			left[i] = SwipeControl.swleft;
		}
		Input.touches = new Touch[0];

		Assert.Equal(new[] { false, false, true, false, false, false }, left);
		Assert.True(SwipeControl.swright);
	}

	[Fact]
	public void ShellRunsAProgramAndGivesItsOutput()
	{
		Assert.Equal("hello\n", Shell.shell("echo", "hello"));
		System.Diagnostics.Process cat = Shell.shellp("cat", "");
		cat.StandardInput.Write("piped");
		cat.StandardInput.Close();
		Assert.Equal("piped", cat.StandardOutput.ReadToEnd());

		// Much written to the error stream does not stall the program.
		System.Threading.Tasks.Task<string> noisy = System.Threading.Tasks.Task.Run(() => Shell.shell("sh", "-c \"head -c 200000 /dev/zero >&2; echo done\""));
		Assert.True(noisy.Wait(10000));
		Assert.Equal("done\n", noisy.Result);
	}

	[Fact]
	public void LockedGameWithNoCoinsGoesToAboutThreeSecondsAfterACountedMove()
	{
		Playing();
		TrialControl.movescounter++;
		// 2.9 seconds is 87 frames, still short of the change; six more frames, about 3.1 seconds
		// in all, pass it.
		Run(2.9f);
		Assert.Null(Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("About", Application.loadedLevelName);
	}

	[Fact]
	public void RefusedCoinRegisterLeavesNoCoinsAndNoneCharged()
	{
		// Port 0 lets the system pick a free port, which is closed again before use so requests to
		// it are refused.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		GUIAbout.thepaddress = GUIAbout.theppaddress = "http://localhost:" + port + "/";
		GUIAbout.koins = 2;
		Playing();
		TrialControl.movescounter++;
		Run(0.2f);

		// After the refused request the coin count is 0, nothing is marked charged and no scene is
		// loaded.
		Assert.Equal(0, GUIAbout.koins);
		Assert.False(GUIAbout.coincharged);
		Assert.Null(Application.loadedLevelName);
	}
}
