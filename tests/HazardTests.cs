/*
 * Builds hazards the way level pieces hold them and drives HazzardBehaviour through frames and
 * animation messages. The shark's death end must ragdoll the player and end the game only once.
 * Idle clips and the effects volume must start. The shark follows the player's x only from a
 * higher pos. Crabs near a hazard or the coast remove their group. The whale's events detach it,
 * splash, play sounds and shuttle it between boat positions.
 */
using UnityEngine;
using Xunit;

public class HazardTests : SceneTest
{
	// A hazard as a piece holds it: its spawn group two levels above it, tagged to be found.
	static HazzardBehaviour Hazard(string name, Vector3 position, params string[] clips)
	{
		GameObject group = Scenes.Make(name + " Group", null, name + " Group");
		group.transform.position = position;
		GameObject hazard = Scenes.Make(name, Scenes.Make("Middle", group.transform).transform);
		Scenes.Animate(hazard, 10, clips);
		HazzardBehaviour behaviour = hazard.AddComponent<HazzardBehaviour>();
		// Each name becomes a clip, and the light clips are the same array rather than a copy.
		behaviour.animClips = System.Array.ConvertAll(clips, clip => new AnimationClip { name = clip });
		behaviour.animLigthClips = behaviour.animClips;
		return behaviour;
	}

	[Fact]
	public void SharkDeathEndLeavesRagdollKilledAndGameOverOnce()
	{
		Scenes.GameScene scene = Playing();
		HazzardBehaviour shark = Hazard("SHARK", Vector3.zero, "SHARK Attack Bottom Idle (gore)");
		Engine.RunFrame(Frame);
		shark.gameObject.SendMessage("BottomDeadEnd");
		// Sent twice on purpose: the single iTween left on the energy bar shows that the repeat
		// adds nothing.
		shark.gameObject.SendMessage("BottomDeadEnd");
		Engine.RunFrame(Frame);

		Assert.True(shark.GetComponent<Animation>().isPlaying);
		Assert.True(PlayerController.killed);
		Assert.Equal(0, PlayerController.rustyLives);
		// Every rigidbody under the player must have left kinematic mode, which is how the ragdoll
		// is checked.
		Assert.All(scene.player.gameObject.GetComponentsInChildren<Rigidbody>(), body => Assert.False(body.isKinematic));
		Assert.Single(scene.hud.energyBar.GetComponents(typeof(iTween)));
		Assert.True(Drawn("Game Over 0"));
	}

	[Fact]
	public void BoatCrabAndSharkStartTheirClipsAndTheSharkFollowsThePlayer()
	{
		GUISettingss.xRated = true;
		GUISettingss.volumeFX = 0.3f;
		Scenes.GameScene scene = Playing();
		HazzardBehaviour boat = Hazard("BOAT", Vector3.zero, "Boat Sway");
		boat.gameObject.AddComponent<AudioSource>();
		HazzardBehaviour lightShark = Hazard("Tiburon", Vector3.zero, "Tiburon Idle 1", "Tiburon Idle 1 Light");
		HazzardBehaviour shark = Hazard("SHARK", new Vector3(0, 0, 40), "SHARK Swim");
		scene.player.transform.position = new Vector3(4, 0, 0);
		Input.axes["Horizontal"] = 1;
		// With pos at 5, the shark at x 0 must stay put although the player is at x 4; raising pos
		// to 6 below lets it follow to x 4.
		scene.player.pos = 5;
		Run(0.5f);
		Assert.Equal(0, shark.transform.position.x, 3);

		scene.player.pos = 6;
		Run(0.2f);
		Input.axes["Horizontal"] = 0;
		Run(1.2f);
		Assert.True(boat.GetComponent<Animation>()["Boat Sway"].time > 0);
		Assert.Equal(0.3f, boat.GetComponent<AudioSource>().volume);
		Assert.True(lightShark.GetComponent<Animation>()["Tiburon Idle 1 Light"].time > 0);
		Assert.Equal(4, shark.transform.position.x, 3);
	}

	[Fact]
	public void CrabNearAHazardOrFacingTheCoastRemovesItsGroup()
	{
		Playing();
		// This barrel is 3 units from the first crab and the far barrel 7 from the third, so the
		// removal distance the test expects lies between the two.
		Scenes.Make("Barrel", null, "Hazard").AddComponent<Collider>().transform.position = new Vector3(3, 0, 100);
		Hazard("CRAB", new Vector3(0, 0, 100), "Crab Walk");
		Scenes.Make("Coast", null, "coast").AddComponent<Collider>().transform.position = new Vector3(-50, 0, 200);
		Hazard("CRAB", new Vector3(0, 0, 200), "Crab Walk");
		Scenes.Make("Far Barrel", null, "Hazard").AddComponent<Collider>().transform.position = new Vector3(7, 0, 300);
		GameObject alone = Hazard("CRAB", new Vector3(0, 0, 300), "Crab Walk").transform.parent.parent.gameObject;
		// Retagged so the null check below covers only the first two groups while this one can
		// still be found.
		alone.tag = "Lone Crab";
		Engine.RunFrame(Frame);

		Assert.Null(GameObject.FindGameObjectWithTag("CRAB Group"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Lone Crab"));
	}

	[Fact]
	public void AnimationEventsDetachEnableSplashAndShuttleTheBoat()
	{
		Scenes.GameScene scene = Playing();
		HazzardBehaviour whale = Hazard("WHALE", Vector3.zero, "Whale Jump", "Whale Dive");
		// Placing the group under the sea lets the check after AnimTrigger see it left with no
		// parent.
		whale.transform.parent.parent.parent = scene.sea.transform;
		Transform head = Scenes.Make("Cabeza", Scenes.Make("Root (Ballena)", whale.transform).transform).transform;
		Collider water = Scenes.Make("Agua 1", head).AddComponent<Collider>();
		water.enabled = false;
		Scenes.Make("VerticalSplash", head).SetActive(false);
		whale.particleRot = Scenes.Make("Particle Rotation").transform;
		whale.hazardRoot = Scenes.Make("Hazard Root").transform;
		whale.hazardRoot.localPosition = new Vector3(2, 0, 0);
		whale.waterSplashParticleUp = Scenes.Prefab("Splash Up");
		whale.boatPositions = new Transform[] { Scenes.Make("Boat Position 0").transform, Scenes.Make("Boat Position 1").transform };
		// Boat position 0 at x -3 is where BoatStart must bring the whale within 2.2 of run time,
		// leaving boatPosNum at 1.
		whale.boatPositions[0].localPosition = new Vector3(-3, 0, 0);
		Engine.RunFrame(Frame);

		whale.gameObject.SendMessage("AnimTrigger");
		whale.gameObject.SendMessage("WhaleWaterEnabler");
		whale.gameObject.SendMessage("WaterSplashUp");
		whale.gameObject.SendMessage("WaterSplashSound");
		Assert.Null(whale.transform.parent.parent.parent);
		Assert.True(water.enabled && head.Find("VerticalSplash").gameObject.activeSelf);
		Assert.True(whale.waterRunAudio.isPlaying && whale.waterSplashAudio.isPlaying);
		Assert.Equal(2, whale.particleRot.GetChild(0).localPosition.x, 3);

		whale.gameObject.SendMessage("WhaleWaterRunEnd");
		whale.gameObject.SendMessage("BoatStart");
		Run(2.2f);
		Assert.Equal(0, whale.waterRunAudio.volume, 3);
		Assert.Equal(-3, whale.transform.localPosition.x, 3);
		Assert.Equal(1, whale.boatPosNum);

		scene.player.pos = 6;
		whale.gameObject.SendMessage("RandomAnim");
		Assert.True(whale.GetComponent<Animation>().isPlaying);
		Engine.RunFrame(Frame);
		Assert.True(whale.GetComponent<Animation>()["Whale Jump"].time > 0);
	}
}
