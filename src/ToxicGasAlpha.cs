/*
 * Fades a particle system out once fadeIt is set. Five iTween value tweens drive the alpha of the
 * ParticleAnimator's first five colours to zero over 0.1 s, and the third tween's completion
 * removes this component.
 */
using UnityEngine;
using System.Collections;

public class ToxicGasAlpha : MonoBehaviour {
	
	public bool fadeIt;
	
	public ParticleAnimator PA;
	public Color[] PC;

	void Start () {
		PA = (ParticleAnimator) GetComponent(typeof(ParticleAnimator));
		PC = PA.colorAnimation;
	}
	
	void Update () {
		if(fadeIt){
			iTween.ValueTo(gameObject, new Hashtable { {"from", PC[0].a}, {"to", 0}, {"time", .1f}, {"onupdate", "AlphaChanger"} });
			iTween.ValueTo(gameObject, new Hashtable { {"from", PC[1].a}, {"to", 0}, {"time", .1f}, {"onupdate", "AlphaChanger"} });
			iTween.ValueTo(gameObject, new Hashtable { {"from", PC[2].a}, {"to", 0}, {"time", .1f}, {"onupdate", "AlphaChanger"}, {"oncomplete", "DestroyThis"} });
			iTween.ValueTo(gameObject, new Hashtable { {"from", PC[3].a}, {"to", 0}, {"time", .1f}, {"onupdate", "AlphaChanger"} });
			iTween.ValueTo(gameObject, new Hashtable { {"from", PC[4].a}, {"to", 0}, {"time", .1f}, {"onupdate", "AlphaChanger"} });
			fadeIt = false;
		}
	}
	void AlphaChanger(float valueTo) {
        // All five alphas get the same tweened value, and assigning the array back to
        // colorAnimation applies the change; the array must hold at least five colours.
        PC[0].a = valueTo;
		PC[1].a = valueTo;
		PC[2].a = valueTo;
		PC[3].a = valueTo;
		PC[4].a = valueTo;
		PA.colorAnimation = PC;
	}
	void DestroyThis(){
		Destroy(this);
	}
	
}
