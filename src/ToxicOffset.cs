using UnityEngine;

public class ToxicOffset : MonoBehaviour {
	public float offset=0.0f;
	public float offsetIncrements;
	void Update () {
		if(transform.name == "TOXIC WASTE")
		{
			Vector3 rot =gameObject.transform.GetComponent<Renderer>().material.mainTextureOffset;
	        	rot.y=offset;
	        	gameObject.transform.GetComponent<Renderer>().material.mainTextureOffset= rot;  
		}
		else if(transform.name == "Nubes")
		{
			Vector3 rss =gameObject.transform.GetComponent<Renderer>().materials[2].mainTextureOffset;
	        	rss.x=offset;
	        	gameObject.transform.GetComponent<Renderer>().materials[2].mainTextureOffset= rss; 
		}
		
	        	
	        	offset+=offsetIncrements;
		
		
	}
}
