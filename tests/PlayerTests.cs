/*
 * Checks the player's animation and effect handlers, which the tests call by name through
 * SendMessage. The overlay material's alpha is followed through shocks and burns. The body colour
 * is followed while invincible. The tests also check which clip plays when an animation ends,
 * depending on the endShake, isShark, belowDead and lives flags that the handlers read and reset.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	[Fact]
	public void CheckpointTwoMakesThePlayersClipsLastOneMove()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);

		// At the default level the game starts hard, where moveTime is 0.4, so the gliding clip's
		// speed is 0.5 / 0.4 = 1.25.
		Assert.Equal(GameDifficulty.hard, GameInfo.difficulty);
		Assert.Equal(0.4f, scene.player.moveTime, 3);
		Assert.Equal(0.5f / 0.4f, scene.player.GetComponent<Animation>()["PELICANO Gliding"].speed, 3);
	}

	[Fact]
	public void EffectsBlinkBurnAndFadeUntilTheInvincibilityEnds()
	{
		Scenes.GameScene scene = Playing();
		Material overlay = scene.player.GetComponent<Renderer>().materials[1];
		Material body = scene.player.GetComponent<Renderer>().materials[0];
		scene.player.gameObject.SendMessage("ElectricShock");
		Assert.True(scene.finisher.shocks[0].GetComponent<ParticleEmitter>().emit && scene.finisher.shocks[1].GetComponent<ParticleEmitter>().emit);
		Engine.RunFrame(Frame);
		// The shock overlay is opaque on the next frame and clear 15 frames later, and it stays
		// clear while the player is a jelly.
		Assert.Equal(1, overlay.color.a);
		Run(0.5f);
		Assert.Equal(0, overlay.color.a);
		PlayerController.isJelly = true;
		Run(0.5f);
		Assert.Equal(0, overlay.color.a);
		PlayerController.isJelly = false;

		scene.player.gameObject.SendMessage("ElectrickShockEnd");
		Assert.False(scene.finisher.shocks[0].GetComponent<ParticleEmitter>().emit || scene.finisher.shocks[1].GetComponent<ParticleEmitter>().emit);
		// Being bombed shows the overlay; after BurnEnd it stays for 27 frames and is gone 36
		// frames later.
		scene.finisher.isBombed = true;
		Engine.RunFrame(Frame);
		Assert.Equal(1, overlay.color.a);
		scene.player.gameObject.SendMessage("BurnEnd");
		Run(0.9f);
		Assert.Equal(1, overlay.color.a);
		Run(1.2f);
		Assert.Equal(0, overlay.color.a);

		PlayerController.isInvincible = true;
		scene.player.gameObject.SendMessage("Invencibility");
		Run(0.2f);
		// Two samples 0.25 seconds apart catch the body in both blink colours, white and the hit
		// colour, in either order.
		float first = body.color.g;
		Run(0.25f);
		Assert.Equal(1, System.Math.Max(first, body.color.g), 3);
		Assert.Equal(scene.finisher.hittedColor.g, System.Math.Min(first, body.color.g), 3);
		// Five more seconds end the invincibility.
		Run(5);
		Assert.False(PlayerController.isInvincible);
	}

	[Fact]
	public void AnimationEndsGlideEscapeOrLeaveTheRagdoll()
	{
		Scenes.GameScene scene = Playing();
		Animation animation = scene.player.GetComponent<Animation>();
		scene.player.endShake = true;
		scene.player.gameObject.SendMessage("OnAnimationFinish");
		// With endShake set, a finished animation restarts gliding from time zero and keeps it
		// playing.
		Assert.True(animation["PELICANO Gliding"].time == 0 && animation.isPlaying);

		scene.camera.transform.position = new Vector3(0, -5, -10);
		Engine.RunFrame(Frame);
		scene.player.endShake = false;
		// Below the surface with isShark and belowDead set, the escape clip plays. belowDead is
		// cleared, the player ends two levels under the sea and the air bar gets a tween.
		scene.player.isShark = scene.player.belowDead = true;
		scene.player.gameObject.SendMessage("OnAnimationFinish");
		Engine.RunFrame(Frame);
		Assert.True(animation["PELICANO Octopus Escape Bottom"].time > 0);
		Assert.False(scene.player.belowDead);
		Assert.Same(scene.sea.transform, scene.player.transform.parent.parent);
		Assert.NotEmpty(scene.hud.airBar.GetComponents(typeof(iTween)));

		scene.player.gameObject.SendMessage("Resume");
		// Resume sets endShake again and clears isShark.
		Assert.True(scene.player.endShake && !scene.player.isShark);
		scene.player.pos = 3;
		// Flapping plays at the effects volume when pos is 3 but does not start when pos is 6.
		GUISettingss.volumeFX = 0.4f;
		scene.player.gameObject.SendMessage("StarFlapping");
		Assert.True(scene.finisher.flappingAudio.isPlaying);
		Assert.Equal(0.4f, scene.finisher.flappingAudio.volume);
		scene.finisher.flappingAudio.Stop();
		scene.player.pos = 6;
		scene.player.gameObject.SendMessage("StarFlapping");
		Assert.False(scene.finisher.flappingAudio.isPlaying);
		scene.player.gameObject.SendMessage("EndFlapping");
		scene.player.gameObject.SendMessage("ElectrickShockEndSound");
		// 18 frames after EndFlapping and ElectrickShockEndSound, both sounds have faded to
		// silence.
		Run(0.6f);
		Assert.Equal(0, scene.finisher.flappingAudio.volume, 3);
		Assert.Equal(0, scene.player.electricSound.volume, 3);

		scene.player.gameObject.SendMessage("Dead");
		Engine.RunFrame(Frame);
		Assert.True(animation["PELICANO Eated by Shark (gore)"].time > 0);
		PlayerController.rustyLives = 0;
		// With no lives left, the end of the death clip marks the player killed and hands the body
		// to physics.
		scene.player.gameObject.SendMessage("OnAnimationFinish");
		Assert.True(PlayerController.killed);
		Assert.False(scene.player.GetComponent<Rigidbody>().isKinematic);
	}
}
