/*
 * Checks how the sea's travelled distance reaches checkpoints from a short list of distances.
 * Reaching one raises the difficulty, plays the speed-change sound and tweens the sea's x rotation
 * speed. Only some checkpoints cut the player's move time.
 */
using UnityEngine;
using Xunit;

public class SeaTests : SceneTest
{
	[Fact]
	public void DistanceReachesTheNextCheckpointAfterDistanceRateAndSpeedsTheSeaUp()
	{
		Scenes.GameScene scene = Scenes.Game();
		scene.sea.checkPointsDistances = new float[] { 0, 10, 12, 100 };
		Engine.RunFrame(Frame);
		Assert.Equal(GameDifficulty.hard, GameInfo.difficulty);
		Assert.False(scene.sea.speedChangeSound.isPlaying);
		// With checkpoints at 10 and 12, 57 frames stay hard at a rotation of 8; six more reach
		// extreme and play the sound, and 48 more settle the rotation at 10.
		Run(1.9f);
		Assert.Equal(GameDifficulty.hard, GameInfo.difficulty);
		Assert.Equal(8, scene.sea.xRotation, 3);

		Run(0.2f);
		Assert.Equal(GameDifficulty.extreme, GameInfo.difficulty);
		Assert.True(scene.sea.speedChangeSound.isPlaying);
		Run(1.6f);
		Assert.Equal(10, scene.sea.xRotation, 3);
		Assert.True(SeaBehaviour.reachSpeed);
		// About 29.5 degrees turned at the speeds the tweens gave it.
		Assert.InRange(scene.sea.transform.localEulerAngles.x, 328, 333);
	}

	[Fact]
	public void MoveTimeIsCutOnlyAtCheckpointsTwoAndFive()
	{
		GUISettingss.selectionLevel = 0;
		Scenes.GameScene scene = Scenes.Game();
		scene.sea.checkPointsDistances = new float[] { 0, 1, 2, 3, 4, 5, 100 };
		Engine.RunFrame(Frame);
		Assert.Equal(GameDifficulty.normal, GameInfo.difficulty);
		Assert.True(scene.sea.speedChangeSound.isPlaying);
		// At level 0 the game starts normal; 300 frames pass the checkpoints up to the sixth, and
		// move time ends at 0.3.
		Run(10);

		Assert.Equal(6, SeaBehaviour.nextCheckPoint);
		Assert.Equal(0.3f, scene.player.moveTime, 3);
	}
}
