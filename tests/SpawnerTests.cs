/*
 * Checks the spawner that places coast and piece prefabs on the turning sea at its respawner
 * slots. Tagged counts a holder's direct children that carry a tag. One test runs the scene and
 * counts what the slots gave. The others call Spawner and SpawnCheckPoint directly with chosen
 * pieces, an urgent queue and moved lanes, then check where the new children of the sea land and
 * which piece comes next.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpawnerTests : SceneTest
{
	static int Tagged(Transform holder, string tag)
	{
		int count = 0;
		foreach (Transform piece in holder)
			if (piece.tag == tag)
				count++;
		return count;
	}

	[Fact]
	public void TurningSeaGivesCoastsAtCoastRespawnersAndPiecesAtTheOthers()
	{
		Scenes.GameScene scene = Scenes.Game();
		// Run(9.5) is 285 frames of the sea turning past the slots.
		Run(9.5f);

		// The 60 slots have given one coast, whose three or four children are tilted from 356 to 4
		// degrees.
		Assert.Equal(60, scene.spawner.respawnerParent.childCount);
		Assert.Equal(1, Tagged(scene.sea.transform, "coast"));
		Transform coast = GameObject.FindGameObjectWithTag("coast").transform;
		Assert.InRange(coast.childCount, 3, 4);
		Assert.Equal(356, coast.GetChild(1).localEulerAngles.x, 2);
		Assert.Equal(4, coast.GetChild(coast.childCount - 1).localEulerAngles.x, 2);
		// Slots 59 to 51 have each given a piece timeForNextPiece after the sea turned into them.
		Assert.Equal(9, Tagged(scene.sea.transform, "Island") + Tagged(scene.sea.transform, "Hazard") + Tagged(scene.sea.transform, "Boat") + Tagged(scene.sea.transform, "Veleros") + scene.spawner.animalCOG.childCount / 3);
	}

	[Fact]
	public void PiecesComeWithAlgaeCrabAndStarfishAndTheNextFromTheList()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		GameObject[] pieces = scene.spawner.currentPiece.GetComponent<PieceInfo>().viableNextPiece;
		scene.spawner.currentPiece = pieces[0];
		// Spawning the first viable piece adds three animals and two algae, and takes the next
		// current piece from the same list.
		scene.spawner.Spawner();
		Assert.Equal(3, scene.spawner.animalCOG.childCount);
		Assert.Equal(2, GameObject.FindGameObjectWithTag("Algae").transform.childCount);
		Assert.Contains(scene.spawner.currentPiece, pieces);

		scene.spawner.currentPiece = pieces[2];
		scene.spawner.Spawner();
		// The third piece lands at y -750, and the second lands on one of the spawner's lanes.
		Assert.Equal(-750, scene.sea.transform.GetChild(scene.sea.transform.childCount - 1).position.y, 3);
		scene.spawner.currentPiece = pieces[1];
		scene.spawner.Spawner();
		Vector3 hazard = scene.sea.transform.GetChild(scene.sea.transform.childCount - 1).position;
		bool onLane = false;
		foreach (Transform lane in scene.spawner.transform)
			onLane |= lane.position == hazard;
		Assert.True(onLane);

		int held = scene.sea.transform.childCount;
		// No piece is placed while the sea has not reached speed, or once the player is killed.
		SeaBehaviour.reachSpeed = false;
		scene.spawner.Spawner();
		SeaBehaviour.reachSpeed = true;
		PlayerController.killed = true;
		scene.spawner.Spawner();
		Assert.Equal(held, scene.sea.transform.childCount);
		scene.spawner.currentPiece = pieces[3];
		// SpawnCheckPoint with the fourth piece places a boat.
		scene.spawner.SpawnCheckPoint();
		Assert.NotNull(GameObject.FindGameObjectWithTag("Boat"));
	}

	[Fact]
	public void UrgentQueueIsCutToThreeAndCloseSecondHazardsAreRemoved()
	{
		Scenes.GameScene scene = Scenes.Game();
		Engine.RunFrame(Frame);
		GameObject[] pieces = scene.spawner.currentPiece.GetComponent<PieceInfo>().viableNextPiece;
		// With five queued pieces, the first becomes current and the queue keeps only the next
		// two, so the last two are dropped.
		scene.spawner.urgentQueue.AddRange(new[] { pieces[4], pieces[3], pieces[2], pieces[1], pieces[1] });
		scene.spawner.currentPiece = pieces[0];
		scene.spawner.Spawner();
		Assert.Equal(pieces[4], scene.spawner.currentPiece);
		Assert.Equal(new object[] { pieces[3], pieces[2] }, scene.spawner.urgentQueue.ToArray());

		scene.spawner.urgentQueue.Clear();
		// On extreme, six hazard spawns add between 7 and 11 hazards once a frame has run.
		GameInfo.difficulty = GameDifficulty.extreme;
		int before = Tagged(scene.sea.transform, "Hazard");
		for (int i = 0; i < 6; i++)
		{
			pieces[1].GetComponent<PieceInfo>().testList = new UnityScript.Lang.Array { pieces[1] };
			scene.spawner.currentPiece = pieces[1];
			scene.spawner.Spawner();
		}
		Engine.RunFrame(Frame);
		Assert.InRange(Tagged(scene.sea.transform, "Hazard") - before, 7, 11);

		before = Tagged(scene.sea.transform, "Hazard");
		// With every lane moved to the spawner's origin, the same six spawns leave exactly one
		// hazard each.
		foreach (Transform lane in scene.spawner.transform)
			lane.localPosition = Vector3.zero;
		for (int i = 0; i < 6; i++)
			scene.spawner.Spawner();
		Engine.RunFrame(Frame);
		Assert.Equal(6, Tagged(scene.sea.transform, "Hazard") - before);
	}
}
