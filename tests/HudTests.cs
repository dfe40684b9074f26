/*
 * Drives a game scene frame by frame to check the heads-up display. Its bars stay hidden until a
 * key closes the instructions. Energy changes scale the container and set the score picture. Air
 * drains, refills and takes lives as the camera crosses the sea surface. Run steps a whole number
 * of frames, and the checks read the display's fields and the static life count.
 */
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void HudResizesShowsItsScoreAndIsHiddenWhileTheInstructionsShow()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		Assert.False(scene.hud.airBar.gameObject.activeSelf);
		// A key pressed on the second frame closes the instructions, and the air bar turns on in
		// that same frame.
		Input.anyKeyDown = true;
		Engine.RunFrame(Frame);
		Assert.True(scene.hud.airBar.gameObject.activeSelf);

		scene.hud.EnergySystem(0.5f);
		scene.hud.SetScoreTexture(1);
		scene.hud.ScoreBack();
		// Run rounds 1.1 / (1/30) to 33 frames, after which the container, the energy flag and the
		// score's turn have settled.
		Run(1.1f);
		Assert.Equal(1.5f, scene.hud.HUDContainer.localScale.x, 3);
		Assert.False(scene.hud.energyFlag);
		Assert.Equal("Score 1", scene.hud.score.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(scene.hud.scoreFrom.eulerAngles.y, scene.hud.score.eulerAngles.y, 3);
	}

	[Fact]
	public void AirDrainsUnderwaterRefillsOnTheSurfaceAndDrownsWhenEmpty()
	{
		Scenes.GameScene scene = Playing();
		Renderer air = scene.hud.airBar.GetComponent<Renderer>();
		scene.camera.transform.position = new Vector3(0, -5, -10);
		// At y -5 the camera is below the surface; 7.6 seconds is 228 frames, leaving the bar near
		// half and already in the drown colour.
		Run(7.6f);
		Assert.Equal(0.49f, scene.hud.airBar.localScale.x, 1);
		Assert.Equal(scene.hud.drownColor.g, air.material.color.g, 3);

		scene.camera.transform.position = new Vector3(0, 2, -10);
		Run(2.1f);
		Assert.Equal(1, scene.hud.airBar.localScale.x, 3);
		Assert.Equal(scene.hud.airColor.g, air.material.color.g, 3);

		scene.camera.transform.position = new Vector3(0, -5, -10);
		Engine.RunFrame(Frame);
		// A fragment loss of -0.4 is expected to leave the bar near 0.6 after 18 more frames.
		scene.hud.AirFragmentLoss(-0.4f);
		Run(0.6f);
		Assert.Equal(0.6f, scene.hud.airBar.localScale.x, 1);
		Run(9.2f);
		Assert.Equal(0, PlayerController.rustyLives);
	}

	[Fact]
	public void EnergyHasAFloorAndFoodHazardsEndTheLivesAtZero()
	{
		Scenes.GameScene scene = Playing();
		// A drop of 5 would push the scale below zero, but it stops at the floor of 0.1.
		scene.hud.EnergySystem(-5);
		Run(1.1f);
		Assert.Equal(0.1f, scene.hud.HUDContainer.localScale.x, 3);

		// With food hazards on, even a gain leaves the bar at 0.1 and takes a life, and a further
		// loss takes the last life at once, with no frame run.
		scene.player.food_hazards = true;
		scene.hud.EnergySystem(5);
		Run(1.1f);
		Assert.Equal(0.1f, scene.hud.energyBar.localScale.x, 3);
		Assert.Equal(1, PlayerController.rustyLives);
		scene.hud.EnergySystem(-0.2f);
		Assert.Equal(0, PlayerController.rustyLives);
	}
}
