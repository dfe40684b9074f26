/*
 * Sways the texture horizontally between offsets -0.05 and 0.05 along a sine with a 2π-second
 * period.
 */
using UnityEngine;

public class UnderwaterWaves : MonoBehaviour {
public float waveX= 0;

	void Update () {
		
		waveX = 0.05f * Mathf.Sin(Time.time*1);
		 
        Vector3 textureOffset =gameObject.GetComponent<Renderer>().material.mainTextureOffset;
        textureOffset.x=waveX;
        gameObject.GetComponent<Renderer>().material.mainTextureOffset= textureOffset;  
		
	}
}
