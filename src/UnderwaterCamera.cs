/*
 * Switches the scene between above-water and underwater states as this trigger enters or leaves a
 * collider tagged Y_Kill. It toggles fog, the sea meshes, walls, sparks, the looping ambient clip
 * and the HUD air loss, and publishes the state in the static isUnderwater flag.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour {
	public Transform outerSea;
	public Transform innerSea;
	public Transform seaWalls;
	public Transform underWaterSparks;
	
	public AudioSource windLoopAS;
	public AudioSource waterSplash;
	
	public AudioClip windLoop;
	public AudioSource[] audioSourcesControl;
	
	public AudioClip underWaterLoop;
	
	public static bool isUnderwater;
	
	public HUDBehaviour HUD;
	
	
	// Use this for initialization
	void Start () {
		isUnderwater = false;
		foreach (AudioSource source in audioSourcesControl)
		{
			
			// Sources named ElectricSound or WindLoop play at half the effects volume, and all
			// others at full volume.
			if(source.name == "ElectricSound" || source.name =="WindLoop")
			{
				source.GetComponent<AudioSource>().volume = GUISettingss.volumeFX * 0.5f;
			}
			else
			{
				source.GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
			}
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Y_Kill")
		{
			RenderSettings.fog = true;
			
			outerSea.gameObject.GetComponent<MeshRenderer>().enabled =false;
			
			
			underWaterSparks.gameObject.SetActive(true);
			
			innerSea.gameObject.SetActive(true);
			
			seaWalls.gameObject.SetActive(false); //turn seawalls off
			
			// The tagged collider becomes a trigger while inside so it no longer blocks movement;
			// exit restores it as solid.
			other.GetComponent<Collider>().isTrigger = true;
			
			
			isUnderwater = true;
			
			
			// The shared loop source swaps to the underwater clip; exit swaps back to windLoop at
			// the same half volume.
			windLoopAS.clip = underWaterLoop;
			windLoopAS.volume = GUISettingss.volumeFX*0.5f;
			windLoopAS.Play();
			
			
			HUD.AirLoss();
			
			
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Y_Kill")
		{
			RenderSettings.fog = false;
			outerSea.gameObject.GetComponent<MeshRenderer>().enabled = true;
			underWaterSparks.gameObject.SetActive(false);
			
			innerSea.gameObject.SetActive(false);
			
			seaWalls.gameObject.SetActive(true); //turn seawalls ON
			
			other.GetComponent<Collider>().isTrigger = false;
			
			
			isUnderwater = false;
			
			
			windLoopAS.clip = windLoop;
			windLoopAS.volume = GUISettingss.volumeFX*0.5f;
			windLoopAS.Play();
			
			
			HUD.AirReplenish();
		}
	}
}
