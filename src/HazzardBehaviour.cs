/*
 * Runs one hazard, switching behaviour on its object's name: BOAT and CRAB start a random clip, a
 * CRAB removes its group if it starts beside another hazard or if a sideways ray first hits the
 * coast, and a SHARK slides its grandparent toward the player's x. Start caches two camera audio
 * sources and the player and game-info components that the other methods read. Each remaining
 * method does one step: it enables a collider on a named bone, spawns a splash, plays or fades a
 * sound, detaches the group, ends the player on a shark attack, or moves the boat between two
 * points.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class HazzardBehaviour : MonoBehaviour
{
	public Transform[] boatPositions;

	public Transform hazardRoot;

	public Transform particleRot;

	public int boatPosNum;

	public float sharkMoveDuration = 1f;

	public UnityScript.Lang.Array anims = new UnityScript.Lang.Array();

	public AnimationClip[] animClips;

	public AnimationClip[] animLigthClips;

	public GameObject waterSplashParticleUp;

	public GameObject waterSplashParticleDown;

	public Collider[] colliders;

	public AudioSource waterSplashAudio;

	public AudioSource waterRunAudio;

	public bool deadFlag;

	public PlayerController PC;

	public GameInfo GI;

	public virtual void Start()
	{
		waterSplashAudio = (AudioSource)Camera.main.transform.Find("SharkWaterSplash").GetComponent(typeof(AudioSource));
		waterRunAudio = (AudioSource)Camera.main.transform.Find("WaterRun").GetComponent(typeof(AudioSource));
		if (gameObject.name == "BOAT" || transform.name == "CRAB")
		{
			if (gameObject.name == "BOAT")
			{
				GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
			}
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
			// 1, and animClips must not be empty.
			GetComponent<Animation>().Play(animClips[UnityEngine.Random.Range(0, animClips.Length)].name);
		}
		PC = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
		GI = (GameInfo)GameObject.FindGameObjectWithTag("GameInfo").GetComponent(typeof(GameInfo));
		if (!GameInfo.isRated_M && gameObject.name == "Tiburon")
		{
			GetComponent<Animation>().Play("Tiburon Idle 1 Light");
		}
		if (transform.name == "CRAB")
		{
			// The sphere also finds the crab's own colliders, so only Hazard tags count; any such
			// collider within 5 units removes the crab's grandparent.
			Collider[] nearby = Physics.OverlapSphere(transform.position, 5f);
			for (int i = 0; i < nearby.Length; i++)
			{
				if (nearby[i].tag == "Hazard")
				{
					UnityEngine.Object.Destroy(transform.parent.parent.gameObject);
					break;
				}
			}
		}
		if (transform.name == "CRAB")
		{
			RaycastHit hitInfo = default(RaycastHit);
			// Destroy is deferred to the end of the frame, so this check still runs after a
			// removal above. The rays have no length limit. The left ray is cast only when the
			// right one hits nothing, and only the first hit's tag is tested.
			if (Physics.Raycast(transform.position, transform.right * 1000f, out hitInfo) || Physics.Raycast(transform.position, -transform.right * 1000f, out hitInfo))
			{
				if (hitInfo.transform.tag == "coast")
				{
					UnityEngine.Object.Destroy(transform.parent.parent.gameObject);
				}
			}
		}
	}

	public virtual void Update()
	{
		// Stopping and restarting the move each frame keeps it aimed at the player's current x,
		// taking sharkMoveDuration seconds from wherever the group is now.
		if (transform.name == "SHARK" && PC.pos >= 6 && Input.GetAxis("Horizontal") != 0f)
		{
			iTween.Stop(transform.parent.parent.gameObject, "MoveTo");
			iTween.MoveTo(transform.parent.parent.gameObject, new Hash { { "x", PC.transform.position.x }, { "time", sharkMoveDuration }, { "easetype", "linear" } });
		}
	}

	public virtual void AnimTrigger()
	{
		transform.parent.parent.parent = null;
	}

	public virtual void RandomAnim()
	{
		// With pos 5 or below, a random clip is picked from the set for the current rating; above
		// that the first clip is used, so each set needs at least one clip.
		if (PC.pos <= 5)
		{
			GetComponent<Animation>().Stop();
			if (GameInfo.isRated_M)
			{
				GetComponent<Animation>().CrossFade(animClips[UnityEngine.Random.Range(0, animClips.Length)].name);
			}
			else
			{
				GetComponent<Animation>().CrossFade(animLigthClips[UnityEngine.Random.Range(0, animLigthClips.Length)].name);
			}
		}
		else if (GameInfo.isRated_M)
		{
			GetComponent<Animation>().CrossFade(animClips[0].name);
		}
		else
		{
			GetComponent<Animation>().CrossFade(animLigthClips[0].name);
		}
	}

	public virtual void JawTriggerEnabler()
	{
		// A wrong path makes Find return null and this line throws; no method in this class turns
		// these colliders back off.
		transform.Find("SHARK (Root)/Cabeza/Mandibula A").GetComponent<Collider>().enabled = true;
	}

	public virtual void BoingEnabler()
	{
		transform.Find("SHARK (Root)/Cabeza/Nariz").GetComponent<Collider>().enabled = true;
	}

	public virtual void WhaleTailEnabler()
	{
		transform.Find("Root (Ballena)/Spine 1/Spine 2/Spine 3/Cola Der 1/Cola Der 2").GetComponent<Collider>().enabled = true;
	}

	public virtual void WhaleNoseEnabler()
	{
		transform.Find("Root (Ballena)/Cabeza/Nariz").GetComponent<Collider>().enabled = true;
	}

	public virtual void WhaleWaterEnabler()
	{
		transform.Find("Root (Ballena)/Cabeza/Agua 1").GetComponent<Collider>().enabled = true;
		transform.Find("Root (Ballena)/Cabeza/VerticalSplash").gameObject.SetActive(true);
		// The volume is reset to full because WhaleWaterRunEnd fades it to 0 without stopping the
		// source.
		waterRunAudio.volume = 1f;
		waterRunAudio.Play();
	}

	public virtual void WhaleWaterRunEnd()
	{
		iTween.AudioTo(waterRunAudio.gameObject, new Hash { { "volume", 0 }, { "time", 0.5f } });
	}

	public virtual void BottomDeadEnd()
	{
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().CrossFade("SHARK Attack Bottom Idle (gore)");
		// deadFlag limits the ragdoll, food_hazards and HUD calls to one time, even when another
		// DeadEnd method runs later; the idle clip still changes each time.
		if (!deadFlag)
		{
			PC.RagdollEnabler();
			PC.food_hazards = true;
			PC.HUD.EnergySystem(-1f);
			PC.HUD.AirFragmentLoss(-1f);
			deadFlag = true;
		}
	}

	public virtual void MiddleDeadEnd()
	{
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().CrossFade("SHARK Attack Middle Idle (gore)");
		if (!deadFlag)
		{
			PC.RagdollEnabler();
			PC.food_hazards = true;
			PC.HUD.EnergySystem(-1f);
			PC.HUD.AirFragmentLoss(-1f);
			deadFlag = true;
		}
	}

	public virtual void HighDeadEnd()
	{
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().CrossFade("SHARK Attack High Idle (gore)");
		if (!deadFlag)
		{
			PC.RagdollEnabler();
			PC.food_hazards = true;
			PC.HUD.EnergySystem(-1f);
			PC.HUD.AirFragmentLoss(-1f);
			deadFlag = true;
		}
	}

	public virtual void OctopusEneabler()
	{
		transform.Find("Octopus (Root)").GetComponent<Collider>().enabled = true;
	}

	public virtual void WaterSplashUp()
	{
		GameObject splash = UnityEngine.Object.Instantiate<GameObject>(waterSplashParticleUp, transform.parent.parent.position, transform.parent.parent.localRotation);
		splash.transform.parent = particleRot;
		splash.transform.rotation = particleRot.rotation;
		// Re-parenting keeps the world position, so this is the spawn point in particleRot's
		// space, shifted by hazardRoot's local x: a local x of 2 with hazardRoot at 3 becomes 5.
		Vector3 localPosition = splash.transform.localPosition;
		localPosition.x = splash.transform.localPosition.x + hazardRoot.localPosition.x;
		splash.transform.localPosition = localPosition;
	}

	public virtual void WaterSplashDown()
	{
		GameObject splash = UnityEngine.Object.Instantiate<GameObject>(waterSplashParticleDown, transform.parent.parent.position, transform.parent.parent.localRotation);
		splash.transform.parent = particleRot;
		splash.transform.rotation = particleRot.rotation;
		Vector3 localPosition = splash.transform.localPosition;
		localPosition.x = splash.transform.localPosition.x + hazardRoot.localPosition.x;
		splash.transform.localPosition = localPosition;
	}

	public virtual void WaterSplashSound()
	{
		waterSplashAudio.Play();
	}

	public virtual void BoatStart()
	{
		iTween.MoveTo(gameObject, new Hash { 
		{ "position", boatPositions[boatPosNum].localPosition }, 
		{ "islocal", true }, 
		{ "time", 2 }, 
		{
			"oncomplete",
			"BoatEnd"
		}, 
		{ "easetype", "easeInOutQuart" } });
	}

	public virtual void BoatEnd()
	{
		// Alternates between 0 and 1, so boatPositions needs two entries. Re-running Start plays a
		// new random boat clip and re-reads the volume setting.
		if (boatPosNum == 0)
		{
			boatPosNum = 1;
		}
		else
		{
			boatPosNum = 0;
		}
		Start();
	}

	public virtual void Main()
	{
	}
}
