/*
 * Spawns the stream of level pieces around a rotating sea. Start builds a ring of 60 respawners,
 * one per 6 degrees, marks every tenth as a coast spawner, and picks the first piece. Update
 * tracks the sea angle, and each time it enters a new slot it either builds a coast right away or
 * starts Waiter, which calls Spawner after timeForNextPiece seconds. Spawner places currentPiece
 * and its decor by tag into lanes, which are children 1 onward of this transform, then picks the
 * next currentPiece from urgentQueue first, else from the spawned piece's testList.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class SpawnerBehaviour : MonoBehaviour {//spawn behaviour
    /// <summary>
    /// Fish placed per Fish_1 spawn: the spawned piece itself plus wantedFishAmount - 1 extra shoal
    /// fish.
    /// </summary>
    public int wantedFishAmount;
    public int pufferRand;
    public int limitForFishes = 5;
    /// <summary>
    /// Raised once for each Island, Boat, Veleros or hazard/animal piece Spawner places.
    /// </summary>
    public int limitForFishesCount; 
    /// <summary>
    /// Seconds Waiter waits between a slot change and the call to Spawner.
    /// </summary>
    public float timeForNextPiece=2;
    public float fishX;
    public float nextCoast;
    public float coastRate = 3;
    public float maxCoastWait;
    /// <summary>
    /// Degrees per respawner slot, set to 6 in Start, which Update uses to map the sea angle to a
    /// slot index.
    /// </summary>
    public float angleRate;
    public bool angleFlag=false;
    public Transform animalCOG;
    public Transform respawnerParent;
    public GameObject currentPiece;
    public GameObject previousPiece;
    public GameObject[] fishes;
    public GameObject[] coasts;
    public GameObject respawner;
    public GameObject sea;
    /// <summary>
    /// Pieces that take priority over the random testList choice and are consumed front first. The
    /// queue is cut to 3 entries only when a Fish_1 piece spawns.
    /// </summary>
    public Array urgentQueue = new Array();
    public GameObject algae;
    public GameObject starfishes;
    public GameObject crab;
    
	// Use this for initialization
	public void Start () {
        var i= 0;
        var angle = 6;
        GameObject newSpawner=null;
        // Read before currentPiece is overwritten below, so the first real piece comes from the
        // starting piece's viableNextPiece list.
        PieceInfo cp = currentPiece.GetComponent(typeof(PieceInfo)) as PieceInfo; 
        angleRate = angle;
        // 360 / 6 gives 60 respawners, each turned i * 6 degrees about x, so child index equals
        // slot index in Update.
        for (i = 0; i < (360 / angle);i++ )
        {
            newSpawner = Instantiate(respawner, transform.position, Quaternion.Euler(i * angle, 0 , 0)) as GameObject;
            newSpawner.transform.parent = respawnerParent;
            newSpawner.isStatic = true;

            // i = 0, 10, 20, 30, 40 and 50 gives six coast spawners, one every 60 degrees of sea
            // rotation.
            if (i % 10 == 0)
                (newSpawner.GetComponent(typeof(Respawner)) as Respawner).isCoastSpawner = true;
        }
        currentPiece = cp.viableNextPiece[Random.Range(0, cp.viableNextPiece.Length)];//piece to spawn
	}
    public IEnumerator Waiter()
    {
        yield return new WaitForSeconds(timeForNextPiece);
        Spawner();
    }
    
    public void Spawner()
    {
        // Does nothing after the player is killed or before the sea reaches speed, yet
        // currentPiece is then left unchanged for the next call.
        if (PlayerController.killed == false && SeaBehaviour.reachSpeed== true)
        {
            GameObject newPiece = null;
            GameObject newAlgae = null;
            GameObject newStarFish = null;
            GameObject newCrab = null;
            //Spawns fishes
            PieceInfo newPieceInfo =null;
            
            newPiece = GameObject.Instantiate(currentPiece, transform.position, transform.rotation) as GameObject;//New piece result
            newAlgae = GameObject.Instantiate(algae, transform.position, transform.rotation) as GameObject;
            newStarFish = GameObject.Instantiate(starfishes, transform.position, transform.rotation) as GameObject;
            newCrab = GameObject.Instantiate(crab, transform.position, transform.rotation) as GameObject;

            newPiece.transform.parent = sea.transform;
            // Chained assignment: the starfish is parented to the algae and that value, the algae
            // transform, becomes the crab's parent too.
            newCrab.transform.parent = newStarFish.transform.parent = newAlgae.transform;
            
            newPieceInfo = newPiece.GetComponent(typeof(PieceInfo)) as PieceInfo;//Get new piece component

            if (newPiece.tag == "Island" || newPiece.tag == "Boat" || newPiece.tag == "Veleros")
            {
                // Surface pieces skip lane placement and are moved to a fixed world position.
                newPiece.transform.position = new Vector3(0, -750, 0);
                limitForFishesCount++;
            }
            
            if (newPiece.tag == "Electric Eel" || newPiece.tag == "Hazard" || newPiece.tag == "Shark" || newPiece.tag == "Whale" || newPiece.tag== "Octopus")
            {
                // Integer Random.Range excludes its max, so lane is a child from 1 to childCount -
                // 1, and child 0, where CoastSpawner builds waves, is never chosen.
                var lane = Random.Range(1, transform.childCount);
                newPiece.transform.position = transform.GetChild(lane).position;
                
                if (GameInfo.difficulty == GameDifficulty.extreme || GameInfo.difficulty == GameDifficulty.impossible)
                {
                    // On the two hardest difficulties a second copy goes into another random lane.
                    // It is discarded below when it lands within 3 units of the first.
                    var altPiece = Instantiate(currentPiece, transform.position, transform.rotation) as GameObject;
                    altPiece.transform.position = transform.GetChild(Random.Range(1, transform.childCount)).position;
                    if (newPiece.tag == "Electric Eel" || newPiece.tag == "Shark" || newPiece.tag == "Whale" || newPiece.tag == "Octopus")
                        altPiece.transform.parent = animalCOG.transform;
                    else
                        altPiece.transform.parent = sea.transform;

                    if (Vector3.Distance(newPiece.transform.localPosition, altPiece.transform.localPosition) < 3 || newPiece.transform.localPosition == altPiece.transform.localPosition)
                        Destroy(altPiece);
                }

                // Animals move with animalCOG, while plain hazards stay under the sea.
                if (newPiece.tag == "Electric Eel" || newPiece.tag == "Shark" || newPiece.tag == "Whale" || newPiece.tag == "Octopus")
                {
                    newPiece.transform.parent = animalCOG.transform;
                }
                
                limitForFishesCount++;
            }

            if (newPiece.tag == "Fish_1")
            {

                var newFish = newPiece;
                float fishRotation = 0;
                float fishOffset = 0;
                Vector3 fishAngles;
                // Caps the queue so that at most three pieces can pre-empt random choices.
                if (urgentQueue.length > 3) //keeps at most 3 queued pieces
                    urgentQueue.length = 3;
                
                // Integer range 0 to 1 gives a 50% chance of a fish web tilted 1 degree back in x.
                if (Random.Range(0, 2) == 1)
                {
                    var fishWeb = GameObject.Instantiate(newPieceInfo.fishWeb, this.transform.position, this.transform.rotation) as GameObject;
                    fishRotation = fishWeb.transform.eulerAngles.x - 1f;
                    fishAngles = fishWeb.transform.eulerAngles;
                    fishAngles.x = fishRotation;
                    fishWeb.transform.eulerAngles = fishAngles;
                }
                
                for (var numFish = 0; numFish < wantedFishAmount; numFish++)
                {
                    if (numFish > 0) //Shoal spawn -> second and thrird fishes
                    {
                        // The third fish may be any entry of fishes, while the others come only
                        // from indices 0 to 2, so fishes needs at least three entries.
                        if (numFish == 2)
                            newFish= GameObject.Instantiate(fishes[Random.Range(0, fishes.Length)], this.transform.position, this.transform.rotation) as GameObject;//special fish
                        else
                            newFish = GameObject.Instantiate(fishes[Random.Range(0, 3)], this.transform.position, this.transform.rotation) as GameObject;//normal fish
                        newFish.transform.parent = sea.transform;
                    }
                    // Positioned before reparenting, and setting parent keeps the world pose, so
                    // the fish stays in its lane.
                    newFish.transform.position = transform.GetChild(Random.Range(1, transform.childCount)).position;
                    newFish.transform.parent = animalCOG.transform;
                    fishRotation = newFish.transform.eulerAngles.x + fishOffset;
                    fishAngles = newFish.transform.eulerAngles;
                    fishAngles.x = fishRotation;
                    newFish.transform.eulerAngles = fishAngles;
                    // Each fish is tilted one degree more: fish 0, 1 and 2 get x offsets of 0, -1
                    // and -2.
                    fishOffset -= 1;
                }
            }
            if (urgentQueue.length > 0)
            {
                currentPiece = urgentQueue[0] as GameObject;//sets next piece from queue
                urgentQueue.RemoveAt(0);
            }
            else
            {
                // newPieceInfo comes from the piece just spawned, so every piece prefab needs a
                // PieceInfo with a non-empty testList.
                currentPiece = newPieceInfo.testList[Random.Range(0, newPieceInfo.testList.length)] as GameObject; //sets next piece
            }
            
        }
    }

    public void CoastSpawner()
    {
        // Integer range, so 4 or 5 wave segments are removed.
        int deformRate = Random.Range(4, 6);
        int angle = 4;
        var i = 0;
        // Coasts are built at child 0 and use only the first two entries of coasts.
        GameObject wavesClose = Instantiate(coasts[Random.Range(0, 2)], transform.GetChild(0).position, transform.GetChild(0).rotation) as GameObject;
        wavesClose.transform.parent = sea.transform;
        
        for (i = 0; i < deformRate; i++)
        {
            // The upper bound childCount - 2 is exclusive, so the last two segments are never
            // removed.
            var wave = Random.Range(0, wavesClose.transform.childCount-2);
            Destroy(wavesClose.transform.GetChild(wave).gameObject);
            // Destroy takes effect only at frame end, and detaching removes the child from
            // childCount now, so the next pick and the angle loops see only surviving segments.
            wavesClose.transform.GetChild(wave).parent = null;
        }

        Vector3 waveAngles;
        for (i = 0; i < wavesClose.transform.childCount - 1; i++)//desfasaje 4
        {
            waveAngles = wavesClose.transform.GetChild(i).localEulerAngles;
            // Remaining segments fan backwards 4 degrees apart, for example 0, -4, -8 and -12,
            // while the last segment is set to +4.
            waveAngles.x = -i * angle;
            wavesClose.transform.GetChild(i).localEulerAngles = waveAngles;
        }
        waveAngles = wavesClose.transform.GetChild(wavesClose.transform.childCount - 1).localEulerAngles;
        waveAngles.x = angle;
        wavesClose.transform.GetChild(wavesClose.transform.childCount - 1).localEulerAngles = waveAngles;
    }

    public void  SpawnCheckPoint()
    {
        // Places a copy of the upcoming piece with no parent and leaves currentPiece unchanged.
        GameObject.Instantiate(currentPiece, transform.position, transform.rotation);
    }


	// Update is called once per frame
    public void Update()
    {
        // The sea's angle falls in one slot of angleRate degrees, a respawner of the ring each.
        // Neighbouring slots differ in parity, so angleFlag, the parity of the slot last handled,
        // tells when the sea has turned into a new one.
        int slot = (int)(SeaBehaviour.currentEulerAngles / angleRate) % respawnerParent.childCount;
        // For example, sea angles 37 and 42 give slots 6 and 7, and the parity flip at 42 triggers
        // slot 7's respawner.
        if (angleFlag != (slot % 2 == 1))
        {
            angleFlag = !angleFlag;
            if ((respawnerParent.GetChild(slot).GetComponent(typeof(Respawner)) as Respawner).isCoastSpawner)
                CoastSpawner();
            else
                StartCoroutine(Waiter());
        }
    }
}
