using UnityEngine;

[System.Serializable]
public class PlayerController : MonoBehaviour
{
	public static int coins;
	public static int rustyLives;
	public static bool killed;
	public static bool isJelly;
	public static bool isInvincible;
	public int greenEaten;
	public int yellowEaten;
	public int redEaten;
	public int pufferEaten;
	public int pos;
	public bool food_hazards;
	public bool endShake;
	public bool isShark;
	public bool isOcto;
	public bool belowDead;
	public bool middleDead;
	public bool highDead;
	// The seconds one move takes; SeaBehaviour takes 0.1 off it twice.
	public float moveTime = 0.5f;
	public HUDBehaviour HUD;
	public AudioSource electricSound;

	public virtual void Start()
	{
		// Both are statics that outlive a scene, so each game begins alive here.
		rustyLives = 1;
		killed = false;
	}

	public virtual void RagdollEnabler()
	{
		GetComponent<Animation>().Stop();
		foreach (Rigidbody body in gameObject.GetComponentsInChildren<Rigidbody>())
			body.isKinematic = false;
		// The spawner and the sea stop on killed; GameInfo shows the game over only with
		// canShowGameOver.
		killed = true;
		GameInfo.canShowGameOver = true;
	}

	public virtual void AnimSpeedSync()
	{
		// Each clip lasts one move, so the buttons' time and the animation agree.
		foreach (AnimationState animationState in GetComponent<Animation>())
			animationState.speed = animationState.length / moveTime;
	}
}
