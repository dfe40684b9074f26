/*
 * Animates the in-game HUD bars with iTween: an energy bar inside a container, and an air bar
 * whose continuous drain ends in drowning. AirLoss drains the remaining air at a fixed rate and
 * calls Drowned when the bar is empty. AirFragmentLoss removes a chunk and then restarts AirLoss,
 * while AirReplenish refills the bar without restarting the drain. Drowned switches the player to
 * food_hazards so EnergySystem empties the energy bar and sets rustyLives to zero. iTween finds
 * the oncomplete methods by name, so renaming them breaks this chain.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HUDBehaviour : MonoBehaviour
{
	public float[] normalPercentage;
	public float waterLossPercentage;
	public Transform energyBar;
	public Transform airBar;
	public Transform backGroundAir;
	public Transform score;
	public Transform scoreFrom;
	public Transform scoreTo;
	public Transform sea;
	public Transform HUDContainer;
	public Transform HUDTop;
	public float drownRate = 2;
	public float nextDrown;
	/// <summary>
	/// Seconds a full air bar takes to empty; AirLoss also uses it as the time position that ends
	/// the Oxygen Decreasing animation.
	/// </summary>
	public float oxigenLossSpeed = 15;
	public bool energyFlag;
	public bool gameOver;
	public bool energy_20;
	public bool energy_40;
	public bool energy_60;
	public bool energy_80;
	public Color airColor;
	public Color drownColor;
	public GameObject yellowFish;
	public GameObject greenFish;
	public GameObject redFish;
	public Texture[] scoreTextures;
	public SpawnerBehaviour SB;

	public virtual void Start ()
	{
		foreach(AnimationState animationState in this.GetComponent<Animation>() )
		{
			if(animationState.name == "Oxygen Decreasing")
			{
				// Adds 1 to that animation's playback speed, so a speed of 1 becomes 2.
				animationState.speed += 1;
			}
		}
		
		SB = (SpawnerBehaviour)GameObject.FindGameObjectWithTag("Spawner").GetComponent(typeof(SpawnerBehaviour));

		// The HUD starts hidden unless instructions are shown; EnableHUD shows it again.
		if(!Instructions.showInst)
		{
			foreach(Transform child in this.transform)
			child.gameObject.SetActive(false);
		}
	}

	public virtual void LateUpdate ()
	{
		// Runs every frame after the scaling tweens have moved: it keeps HUDTop on the container's
		// right edge and caps the energy bar at the container width.
		float maxPosX = HUDContainer.GetComponent<Renderer>().bounds.max.x;
		
		HUDTop.position = new Vector3(maxPosX,HUDTop.position.y,HUDTop.position.z);
		
		if (energyBar.localScale.x >= HUDContainer.localScale.x)
		{
			energyBar.localScale = new Vector3(HUDContainer.localScale.x, energyBar.localScale.y, energyBar.localScale.z);
		}
	}

	public virtual  void EnableHUD ()
	{
		foreach(Transform child in this.transform)
		child.gameObject.SetActive(true);
	}

	public virtual  void EnergySystem (float percentage)
	{
		GameObject target = null;
		PlayerController PC = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
		// Stays true while the one-second scale tween runs; EnergyEnd clears it.
		energyFlag = true;
		
		// With food_hazards, the delta moves the energy bar, clamped to the container width, and
		// reaching zero ends the game. For example, with the bar at 0.6 and the container at 1, a
		// delta of -0.7 gives 0 and sets rustyLives to 0, while +0.5 gives 1. Otherwise the
		// container itself grows or shrinks, never below 0.1.
		if(PC.food_hazards)
		{
			if (energyBar.localScale.x+percentage >= HUDContainer.localScale.x)
			percentage = HUDContainer.localScale.x;
			else if(energyBar.localScale.x+percentage <= 0)
			{
				percentage = 0;
				PlayerController.rustyLives = 0;
			}
			else
			percentage = (percentage + energyBar.localScale.x);
			
			target = energyBar.gameObject;
		}
		else
		{
			if (HUDContainer.localScale.x+percentage <= 0.1f)
			percentage = 0.1f;
			else
			percentage = (percentage + HUDContainer.localScale.x);
			
			target = HUDContainer.gameObject;
		}
		
		iTween.ScaleTo (
			target, new Hashtable {
				{"x", percentage},
				{"time", 1},
				{"islocal", true},
				{"oncompletetarget",this.gameObject},
				{"oncomplete","EnergyEnd"},
				{"easetype","linear"}
		});
	}

	public virtual  void EnergyEnd ()
	{
		energyFlag = false;
	}

	public virtual  void AirLoss ()
	{
		float timeToWait = 0;
		float timeToWaitDrown= 0;
		
		// Stops any running air tweens first so two drains or color fades never act on the bars at
		// once.
		if(airBar.GetComponents(typeof(iTween)).Length>=1)
		{
			iTween.Stop(airBar.gameObject);
			iTween.Stop(backGroundAir.gameObject);
			
		}
		
		// Time left is proportional to the remaining width. At 0.6 with a speed of 15 the bar
		// empties in 9 seconds, and the animation is moved to 6 seconds so both end together.
		timeToWait = airBar.lossyScale.x*oxigenLossSpeed;
		this.GetComponent<Animation>()["Oxygen Decreasing"].time = oxigenLossSpeed - timeToWait;
		
		iTween.ScaleTo (
			airBar.gameObject, new Hashtable {
				{"x", 0},
				{"time", timeToWait},
				{"easetype","linear"},
				{"oncompletetarget",this.gameObject},
				{"oncomplete","Drowned"}
		});
		
		//colorea el panel de aire a rojo en la ultima mitad de la barra
		
		if(airBar.lossyScale.x-0.5f > 0)
		{
			// Time until the bar reaches half width at the same drain rate. From 0.6 that is 0.1 *
			// 7.5 / 0.5 = 1.5 seconds, so the bar is fully drownColor at the midpoint.
			timeToWaitDrown = (airBar.lossyScale.x - 0.5f) * (oxigenLossSpeed/2) / 0.5f;

			iTween.ColorTo(airBar.gameObject, new Hashtable{
				{"color", drownColor},
				{"time", timeToWaitDrown},
			});
			
			iTween.ColorTo(backGroundAir.gameObject, new Hashtable{
				{"color", drownColor},
				{"time", timeToWaitDrown},
			});
		}
		else
		if(PlayerController.rustyLives == 0)
		{
			// Below half width with no lives left, timeToWaitDrown is still 0, so the color
			// changes at once.
			iTween.ColorTo(airBar.gameObject, new Hashtable{
				{"color", drownColor},
				{"time", timeToWaitDrown},

			});
			
			iTween.ColorTo(backGroundAir.gameObject, new Hashtable{
				{"color", drownColor},
				{"time", timeToWaitDrown},

			});
			
		}
	}

	public virtual  void AirFragmentLoss (float percentage)
	{
		if(airBar.GetComponents(typeof(iTween)).Length>=1)
		{
			iTween.Stop(airBar.gameObject);
			iTween.Stop(backGroundAir.gameObject);
		}
		
		// Only the lower end is clamped here; when the 0.5 second tween ends, AirLoss resumes the
		// drain from the new width.
		if (airBar.localScale.x+percentage <= 0)
		percentage = 0;
		else
		percentage = (airBar.localScale.x + percentage);
		
		iTween.ScaleTo (
			airBar.gameObject, new Hashtable {
				{"x", percentage},
				{"time", 0.5f},
				{"easetype","linear"},
				{"oncompletetarget",this.gameObject},
				{"oncomplete","AirLoss"}
		});
	}

	public virtual  void AirReplenish ()
	{
		if(airBar.GetComponents(typeof(iTween)).Length>=1)
		{
			iTween.Stop(airBar.gameObject);
			iTween.Stop(backGroundAir.gameObject);
		}
		
		// After a one-second delay the bar refills and regains airColor; this method sets no
		// oncomplete, so it does not restart the drain.
		iTween.ScaleTo (
			airBar.gameObject, new Hashtable {
				{"x", 1},
				{"delay", 1},
				{"time", 1},
		});
		
		iTween.ColorTo(airBar.gameObject, new Hashtable{
			{"color", airColor},
			{"delay", 1},
			{"time", 1},
		});
		
		iTween.ColorTo(backGroundAir.gameObject, new Hashtable{
			{"color", airColor},
			{"delay", 1},
			{"time", 1},
		});
	}

	public virtual  void Drowned ()
	{
		PlayerController PC = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
		// Setting food_hazards first sends the -1 to the energy bar, so a bar at most 1 wide
		// reaches zero and rustyLives is set to 0.
		PC.food_hazards = true;
		
		this.EnergySystem(-1);
	}

	public virtual  void ScoreBack ()
	{
		// Turns the score object back to scoreFrom's orientation over 0.75 seconds.
		iTween.RotateTo(score.gameObject, new Hashtable(){
			{"rotation", scoreFrom},
			{"time" , 0.75f}
		});
	}

	public virtual  void SetScoreTexture (int pos)
	{
		// pos must be a valid index into scoreTextures.
		score.GetComponent<Renderer>().material.mainTexture = scoreTextures[pos];
	}
}
