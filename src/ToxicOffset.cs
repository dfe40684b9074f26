/*
 * Scrolls a texture by a growing offset: the object named TOXIC WASTE moves its main material
 * vertically, and Nubes moves its third material horizontally.
 */
using UnityEngine;

public class ToxicOffset : MonoBehaviour {
	public float offset=0.0f;
	public float offsetIncrements;
	void Update () {
		if(transform.name == "TOXIC WASTE")
		{
			Vector3 textureOffset =gameObject.transform.GetComponent<Renderer>().material.mainTextureOffset;
	        	textureOffset.y=offset;
	        	gameObject.transform.GetComponent<Renderer>().material.mainTextureOffset= textureOffset;  
		}
		else if(transform.name == "Nubes")
		{
			Vector3 textureOffset =gameObject.transform.GetComponent<Renderer>().materials[2].mainTextureOffset;
	        	textureOffset.x=offset;
	        	gameObject.transform.GetComponent<Renderer>().materials[2].mainTextureOffset= textureOffset; 
		}
		
	        	
	        	// Grows by a fixed step each frame whatever the name, so scroll speed depends on
	        	// frame rate.
	        	offset+=offsetIncrements;
		
		
	}
}
