/*
 * Plays a game scene and checks the heads-up display. Labels appear only after a key is pressed.
 * The game-over picture waits for the player's drowning animation to end, then fades and leads to
 * the scores scene. Relax mode hides the labels, loads no level and keeps nutrition from going
 * below zero.
 */
using UnityEngine;
using Xunit;

public class GameInfoTests : SceneTest
{
	[Fact]
	public void LabelsThenTheGameOverPictureItsFadeAndTheScoresScene()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		Assert.False(Drawn("Oxygen"));
		Input.anyKeyDown = true;
		Engine.RunFrame(Frame);
		Assert.True(Drawn("Oxygen") && Drawn("Energy") && Drawn("0  Coins"));

		GUISettingss.defaultLanguage = 4;
		scene.hud.Drowned();
		Engine.RunFrame(Frame);
		Assert.False(Drawn("Game Over 4"));
		scene.player.gameObject.SendMessage("OnAnimationFinish");
		Run(0.6f);
		Assert.True(Drawn("Game Over 4"));
		Assert.Equal(100, scene.info.gameOverAlpha, 3);
		// Running 0.6 and then 9.3 leaves the level unloaded, and 0.2 more loads it, so the load
		// must fall between 9.9 and 10.1 of run time after the animation ends.
		Run(9.3f);
		Assert.Null(Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Scores", Application.loadedLevelName);
	}

	[Fact]
	public void RelaxModeHidesTheLabelsAndNeverScoresAndNutritionIsNeverNegative()
	{
		GUISettingss.relaxMode = true;
		Scenes.GameScene scene = Playing();
		Assert.False(Drawn("Oxygen"));
		scene.hud.Drowned();
		Run(12);
		Assert.Null(Application.loadedLevelName);

		scene.player.greenEaten = 3;
		scene.player.pufferEaten = 1;
		scene.info.NutritionFacts();
		Assert.Equal(10, scene.info.totalNutrition);
		scene.player.pufferEaten = 2;
		scene.info.NutritionFacts();
		// With 3 green and 1 puffer the total is 10; one more puffer is expected to give 0, not a
		// negative value.
		Assert.Equal(0, scene.info.totalNutrition);
	}
}
